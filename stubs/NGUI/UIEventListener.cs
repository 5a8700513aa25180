// Stand-in for NGUI's UIEventListener: calls its delegates when the UI event messages (OnClick) reach its object.
// NGUI's event system (UICamera) sends OnClick to the collider under a touch as it ends; the stand-in's plays a
// pixel-perfect UI camera at the screen's centre: a touch ending within the box collider of a live listener's
// object clicks it, the collider nearest the camera (the lowest z) where several hold the point.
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

    private void Update()
    {
        if (Input.touchCount == 0 || Input.GetTouch(Input.touchCount - 1).phase != TouchPhase.Ended) return;
        Vector2 touch = Input.GetTouch(Input.touchCount - 1).position;
        Vector3 at = new Vector3(touch.x - Screen.width / 2f, touch.y - Screen.height / 2f, 0f);
        UIEventListener hit = null;
        foreach (UIEventListener listener in FindObjectsOfType<UIEventListener>())
            if (listener.Holds(at) && (hit == null || listener.transform.position.z < hit.transform.position.z)) hit = listener;
        if (hit == this) OnClick();
    }

    // Whether the box collider of its object (none on blank art unless its prefab file gives one) holds the point.
    private bool Holds(Vector3 at)
    {
        BoxCollider box = (BoxCollider)gameObject.components.Find(c => c is BoxCollider && !c.isDestroyed);
        if (box == null) return false;
        Vector3 centre = transform.position;
        Vector3 half = transform.TransformPoint(box.size * 0.5f) - centre;
        return Mathf.Abs(at.x - centre.x) <= Mathf.Abs(half.x) && Mathf.Abs(at.y - centre.y) <= Mathf.Abs(half.y);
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
