// Stand-in for the engine's scene manager (UnityEngine.SceneManagement): the scripts only name the
// namespace.
namespace UnityEngine.SceneManagement { }
