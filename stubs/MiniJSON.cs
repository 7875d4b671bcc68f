// Stand-in for MiniJSON: AdManager only names its namespace.
namespace MiniJSON;

class Placeholder { }
