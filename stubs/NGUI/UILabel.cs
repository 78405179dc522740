// Stands in for NGUI's UILabel: a text.
public class UILabel : UIWidget
{
    public string text = "";
}
