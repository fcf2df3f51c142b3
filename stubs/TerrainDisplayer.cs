// Stand-in of the Endless 2D Terrain asset's TerrainDisplayer: a component with no members the
// scripts call.
using UnityEngine;

public class TerrainDisplayer : MonoBehaviour
{
}
