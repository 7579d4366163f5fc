/*
 * Holds the selection state (not selected, selected or locked), config element, object, frame,
 * head widget and click object for one hero icon; the properties read and write the same fields.
 */
using UnityEngine;
using System;

[Serializable]
class HeroIconProp
{
    public enum HeroState
    {
        NoSelected,
        Selected,
        Lock
    };

    public HeroState m_state;
    private CData_Hero_Element m_config;
    public GameObject m_object;
    private UI_SelHeroHeadUI m_frame;
    public UIherohead m_SelHeroHead;
    public GameObject m_ClickObj;

    public CData_Hero_Element Config { get { return m_config; } set { m_config = value; } }
    public GameObject Object { get { return m_object; } set { m_object = value; } }
    public UI_SelHeroHeadUI HeroIconFrame { get { return m_frame; } set { m_frame = value; } }
}
