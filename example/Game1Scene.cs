// The Game1 scene: filled by its own builder.
public static class Game1Scene
{
	public static void Build() { Kit.Common("ForestMusic"); Kit.Camera(); }
}
