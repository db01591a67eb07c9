// Stand-in for 2D Toolkit's tk2dSpriteDefinition (one sprite of a sprite collection). Headless
// there is no mesh or texture: a definition is its name, which is all the game reads.
public class tk2dSpriteDefinition
{
	public string name;

	public tk2dSpriteDefinition(string name)
	{
		this.name = name;
	}
}
