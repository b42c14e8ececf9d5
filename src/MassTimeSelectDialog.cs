using UnityEngine;
using Debug = UnityEngine.Debug;
using proto_structs;
using GDSKit;
