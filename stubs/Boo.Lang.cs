// Stand-in for Boo.Lang, the runtime library of Unity's Boo compiler: the scripts only name its
// namespace in a using line, so an empty namespace compiled with them is all it needs.
namespace Boo.Lang { }
