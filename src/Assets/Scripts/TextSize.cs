using UnityEngine;

public class TextSize
{
    TextMesh textMesh;

    public TextSize(TextMesh tm)
    {
        textMesh = tm;
    }

    //width of the text in world units, from the character size and font size of the text mesh
    public float GetTextWidth(string s)
    {
        return s.Length * textMesh.characterSize * textMesh.fontSize * 0.05f;
    }
}
