// Stand-in for 2D Toolkit's tk2dTextMesh (a text drawn with a bitmap font). Headless it keeps its
// text (set by the placeholder) and color; Commit is where tk2d rebuilds the mesh.
using UnityEngine;

public class tk2dTextMesh : MonoBehaviour
{
	public string text = "";
	public Color color = Color.white;

	public void Commit()
	{
		// No mesh headless: text and color are already what the object shows.
	}
}
