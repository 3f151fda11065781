// Stand-in for UnityEngine.SceneManagement: the scripts only name it in a using, so it is empty.
namespace UnityEngine.SceneManagement {
}
