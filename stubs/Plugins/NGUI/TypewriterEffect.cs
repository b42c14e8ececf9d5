// Stand-in for NGUI's TypewriterEffect (a label's text revealed letter by letter): the type the Lua
// bindings name; no member of it is called.
using UnityEngine;

public class TypewriterEffect : MonoBehaviour
{
}
