using UnityEngine;

/// <summary>
/// Sits on the m_Offset part of the battle-win screen (BattleWinFrame): the three stars, the
/// stage's condition lines, and the reward part with the account's experience. Widgets the prefab
/// does not set are found under the object by name.
/// </summary>
public class BattleWinScript : MonoBehaviour
{
    public UISprite[] Sprite_Star;
    public UILabel[] Condition;
    public GameObject RewardObj;
    public UILabel Label_AccountExp;
    public UILabel Label_AccountLv;
    public UILabel Label_EXPPercent;

    void Awake()
    {
        if (Sprite_Star == null || Sprite_Star.Length == 0)
        {
            Sprite_Star = new UISprite[3];
            for (int i = 0; i < 3; i++)
            {
                Sprite_Star[i] = transform.FindChild("Star" + (i + 1) + "/m_Sprite_Star" + (i + 1)).GetComponent<UISprite>();
            }
        }
        if (Condition == null || Condition.Length == 0)
        {
            Condition = new UILabel[3];
            for (int i = 0; i < 3; i++)
            {
                Condition[i] = transform.FindChild("m_Label_Condition" + (i + 1)).GetComponent<UILabel>();
            }
        }
        if (RewardObj == null)
        {
            RewardObj = transform.FindChild("m_Reward").gameObject;
        }
        if (Label_AccountExp == null)
        {
            Label_AccountExp = transform.FindChild("m_Reward/m_Label_AccountExp").GetComponent<UILabel>();
        }
        if (Label_AccountLv == null)
        {
            Label_AccountLv = transform.FindChild("m_Reward/m_Label_AccountLv").GetComponent<UILabel>();
        }
        if (Label_EXPPercent == null)
        {
            Label_EXPPercent = transform.FindChild("m_Reward/m_Label_EXPPercent").GetComponent<UILabel>();
        }
    }
}
