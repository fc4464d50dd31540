/*
 * Name of the UI scene, the string GameUpdateState passes to loadScene.
 */
namespace Data
{
    public class Scenes
    {
        public const string UISCENE = "UIScene";
    }
}
