// Stand-in for Unity's scene manager (UnityEngine.SceneManagement): a load takes place at the next frame,
// through the builder that the host registered under the scene's name.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            Engine.pending = sceneName;
        }

        public static Scene GetActiveScene()
        {
            return new Scene { name = Engine.scene };
        }
    }
}
