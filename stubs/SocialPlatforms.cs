// Stand-in for UnityEngine.SocialPlatforms: AdManager only names the namespace.
namespace UnityEngine.SocialPlatforms;

class Placeholder { }
