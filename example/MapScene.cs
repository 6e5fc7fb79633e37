// The Map scene: filled by its own builder.
public static class MapScene
{
	public static void Build() { Kit.Common("MapMusic"); Kit.Camera(); }
}
