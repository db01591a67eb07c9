// Stand-in for 2D Toolkit's tk2dSpriteCollectionData (the sprite atlas a tk2dSprite draws from).
// The art is not here, so a collection is only its sprite names, one definition per name, in the
// order given; a sprite's id is an index into spriteDefinitions.
public class tk2dSpriteCollectionData
{
	public tk2dSpriteDefinition[] spriteDefinitions;

	public tk2dSpriteCollectionData(string[] spriteNames)
	{
		int count = spriteNames == null ? 0 : spriteNames.Length;
		spriteDefinitions = new tk2dSpriteDefinition[count];
		for (int i = 0; i < count; i++)
		{
			spriteDefinitions[i] = new tk2dSpriteDefinition(spriteNames[i]);
		}
	}
}
