using UnityEngine;

/// <summary>
/// Sits on a stage button of the stage list (EctypePassFrame): the button's widgets, which the
/// list sets for each stage.
/// </summary>
public class PassItemGUI : MonoBehaviour
{
    public UISprite BG_Sprite;
    public UISprite Sprite_lock;
    public UISprite Sprite_AchievementDonePicList;
    public UISprite Sprite_EctypeBG;
    public UISprite Sprite_EctypeHead;
    public UISprite Sprite_MapShaderLeft;
    public UISprite Sprite_MapShaderRight;
    public UISprite Sprite_starlost;
    public UISprite[] Sprite_starSprite;
    public UILabel TitleLabel;
    public UISprite m_Sprite_EctypeBossLogo;
}
