// Stand-in for the Unity engine: namespaces that the scripts name only in using lines.
namespace UnityEngine.SceneManagement { public static class SceneManager { } }
namespace UnityEngine.Analytics { public static class Analytics { } }
namespace UnityEngine.Events { public class UnityEvent { } }
namespace UnityEngine.SocialPlatforms { public interface ILeaderboard { } }
