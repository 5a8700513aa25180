// Stand-in for NGUI's UIEventListener: calls its delegates when the UI event messages (OnClick) reach its object.
using UnityEngine;

public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);

    public VoidDelegate onClick;

    private static int clicking;

    /// <summary>The object's listener, added first if it has none.</summary>
    public static UIEventListener Get(GameObject go)
    {
        UIEventListener listener = go.GetComponent<UIEventListener>();
        if (listener == null) listener = go.AddComponent<UIEventListener>();
        return listener;
    }

    /// <summary>True while an onClick delegate is being called.</summary>
    public static bool IsOnClick()
    {
        return clicking > 0;
    }

    private void OnClick()
    {
        if (onClick == null) return;
        clicking++;
        try
        {
            onClick(gameObject);
        }
        finally
        {
            clicking--;
        }
    }
}
