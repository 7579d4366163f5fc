/*
 * Shows a skill description tip. Awake finds the background sprite and label by child name, and
 * ShowDes fills the label and then resizes the background to fit it.
 */
using UnityEngine;

/// <summary>
/// 技能信息的描述Tips
/// </summary>
public class UISkillDesTip : MonoBehaviour
{
    public UISprite m_UIbg;//背景框
    public UILabel m_Des1;//第一行字体
    //设置文本信息
    public void ShowDes(string s1, string s2)
    {
        m_Des1.text = s1 + "[A16315]" + s2 + "[-]";
        SetUIRect();
    }
    //根据字体的长宽，动态设置背景图的大小，保证一定留白
    public void SetUIRect()
    {
        transform.localPosition = Vector3.zero;
        //获取文本距离左上角的顶点的位置
        int x = (int)(m_Des1.drawingDimensions.w - m_Des1.drawingDimensions.y - 2 * m_Des1.transform.localPosition.y);
        // The background keeps its width, and its new height is x less the sprite's current top
        // edge.
        m_UIbg.SetDimensions((int)(m_UIbg.drawingDimensions.z - m_UIbg.drawingDimensions.x), (int)(x - m_UIbg.drawingDimensions.w));
    }
    //获取UI中的相应信息
    void Initialization()
    {
        m_UIbg = transform.FindChild("Sprite_bg").GetComponent<UISprite>();
        m_Des1 = m_UIbg.transform.FindChild("Label_skillDes1").GetComponent<UILabel>();
    }

    void Awake()
    {
        Initialization();
    }

    void Start()
    {

    }
}
