using UnityEngine;

/// <summary>
/// Marks an opponent row of the PvP rank lists; the tutorial points at the row through it
/// (GetGuideComponent).
/// </summary>
public class UI_PVPRankItem : MonoBehaviour
{
}
