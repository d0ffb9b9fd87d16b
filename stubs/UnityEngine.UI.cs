// Plain stand-in for Unity's UI text, and for the renderer: it prints the text whenever it changes.
namespace UnityEngine.UI;

public class Text
{
    string shown;

    public string text
    {
        get => shown;
        set
        {
            if (value != shown)
            {
                System.Console.WriteLine(shown = value);
            }
        }
    }
}
