// Stand-in for the minimap asset's bl_MiniMapItem component, which is not to be had here. It has
// nothing of its own: GymPoint only disables it.
using UnityEngine;

public class bl_MiniMapItem : MonoBehaviour
{
}
