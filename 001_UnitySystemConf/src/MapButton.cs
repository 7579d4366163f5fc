/*
 * On start, hooks this button's click to the scene's WorldMap.OnMapEnter with the button's own
 * GameObject as its argument, then turns the Background child sprite white when m_ChapterLV is
 * within SystemGlobal.m_LvLimit.
 */
using UnityEngine;

public class MapButton : MonoBehaviour
{

    public int m_ChapterLV = 0;
    private UISprite m_Sprite = null;

    private void Start()
    {
        OnInitWorldMap();
    }
    //初始化
    private void OnInitWorldMap()
    {
        UIButton button = GetComponent<UIButton>();
        WorldMap worldMap = UnityEngine.Object.FindObjectOfType<WorldMap>();
        EventDelegate enter = new EventDelegate(worldMap, "OnMapEnter");
        enter.parameters[0].obj = gameObject;
        button.onClick.Add(enter);

        OnMapButtonState();
    }

    void OnMapButtonState()
    {
        m_Sprite = transform.FindChild("Background").GetComponent<UISprite>();
        // Above the limit the sprite keeps whatever color it already had.
        if (m_ChapterLV <= SystemGlobal.m_LvLimit)
        {
            m_Sprite.color = Color.white;
        }
    }
}
