using UnityEngine;

/// <summary>
/// Marks a camera that draws the skill layer (BetterMain's skill camera).
/// </summary>
public class FogSetting : MonoBehaviour
{
}
