/// <summary>
/// Flip flags occupy bits 24 and 25, so FlipX|FlipY is 0x03000000.
/// </summary>
[System.Flags]
public enum tk2dTileFlags
{
    None = 0x00000000,
    FlipX = 0x01000000,
    FlipY = 0x02000000,
}
