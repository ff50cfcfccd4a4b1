// Stand-in for Photon.Pun.SceneManagerHelper (Photon PUN 2 is not available here): the active scene's name.
using UnityEngine.SceneManagement;

namespace Photon.Pun
{
    public static class SceneManagerHelper
    {
        public static string ActiveSceneName
        {
            get { return SceneManager.GetActiveScene().name; }
        }
    }
}
