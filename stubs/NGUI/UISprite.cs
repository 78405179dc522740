// Stands in for NGUI's UISprite: an atlas image by name.
public class UISprite : UIWidget
{
    public string spriteName;
}
