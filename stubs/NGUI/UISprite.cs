// Stand-in for NGUI's UISprite: a widget that keeps the name of the atlas sprite it shows.
public class UISprite : UIWidget
{
    private string mSpriteName;

    public string spriteName { get { return mSpriteName; } set { mSpriteName = value; } }
}
