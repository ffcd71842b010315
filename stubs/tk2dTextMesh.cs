// Stand-in for 2D Toolkit's text mesh: the text it shows changes only on Commit().
using UnityEngine;

public class tk2dTextMesh : MonoBehaviour
{
    public string text;

    public string shownText { get; private set; }

    public void Commit() { shownText = text; }
}
