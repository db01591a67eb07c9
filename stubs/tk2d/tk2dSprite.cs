// Stand-in for 2D Toolkit's tk2dSprite (a sprite drawn from a sprite collection). Nothing is drawn
// headless; the sprite keeps what the game sets and reads: which sprite (spriteId, an index into
// Collection.spriteDefinitions), color and scale (the sprite's own scale, not the transform's).
// A blank placeholder names the sprites its collection holds in spriteNames; with none, the
// collection is empty (Util.SearchSpriteID then finds nothing and gives -1, which is kept).
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
	public string[] spriteNames;
	public int spriteId;
	public Color color = Color.white;
	public Vector3 scale = Vector3.one;

	tk2dSpriteCollectionData m_Collection;

	public tk2dSpriteCollectionData Collection
	{
		get
		{
			if (m_Collection == null)
			{
				m_Collection = new tk2dSpriteCollectionData(spriteNames);
			}
			return m_Collection;
		}
	}

	// Switches to another collection (GameCommonObject.SetEnSprite takes the English UI one).
	public void SetSprite(tk2dSpriteCollectionData newCollection, int newSpriteId)
	{
		m_Collection = newCollection;
		spriteId = newSpriteId;
	}
}
