/*
 * Decides whether a feature is unlocked at the player's current level. The static constructor
 * fills m_LvlInfo with one boxed OpenLvlInfo per PanelName, in the enum's own order, so each
 * entry's index equals its enum value. CheckIsOpen scans that list and compares the entry's
 * required level with UnitySystemConf.SystemData.m_ucLevel. When the level is too low, it can show
 * a message tip chosen by tipid. For PN_ArmyGroup it first calls ChangeLvOpenNum, which replaces
 * the level of 30 with the UnionJoinLvLimited config value when that lookup succeeds.
 */
using System;
using System.Collections.Generic;

public class FunctionOpenLvl
{
    public enum PanelName
    {
        PN_ArmyGroup,
        PN_PVP,
        PN_War,
        PN_Summon,
        PN_TresureButton,
        PN_LordButton,
        PN_CharmButton,
        PN_IntensifyButton,
        PN_SpringHunting,
        PN_Button_HardType,
    }

    private struct OpenLvlInfo
    {
        public PanelName pname;
        public int openLvl;
        public int tipid;
    }

    /// <summary>
    /// Holds OpenLvlInfo structs as boxed objects, so every read through a cast yields an unboxed
    /// copy.
    /// </summary>
    public static List<object> m_LvlInfo;
    static FunctionOpenLvl()
    {
        List<object> lstInit = new List<object>();
        OpenLvlInfo info = new OpenLvlInfo();
        info.pname = PanelName.PN_ArmyGroup;
        info.openLvl = 30;
        info.tipid = 12002;
        lstInit.Add(info);
        info.pname = PanelName.PN_PVP;
        info.openLvl = 9;
        info.tipid = 10030;
        lstInit.Add(info);
        info.pname = PanelName.PN_War;
        info.openLvl = 15;
        info.tipid = 10031;
        lstInit.Add(info);
        info.pname = PanelName.PN_Summon;
        info.openLvl = 1;
        info.tipid = 10020;
        lstInit.Add(info);
        info.pname = PanelName.PN_TresureButton;
        info.openLvl = 9;
        info.tipid = 10032;
        lstInit.Add(info);
        info.pname = PanelName.PN_LordButton;
        info.openLvl = 22;
        info.tipid = 10033;
        lstInit.Add(info);
        info.pname = PanelName.PN_CharmButton;
        info.openLvl = 28;
        info.tipid = 10034;
        lstInit.Add(info);
        info.pname = PanelName.PN_IntensifyButton;
        info.openLvl = 20;
        info.tipid = 10035;
        lstInit.Add(info);
        info.pname = PanelName.PN_SpringHunting;
        // The value is copied once, when this static constructor runs, so later changes to the
        // WarEnter field are not seen here.
        info.openLvl = WarEnter.m_iSpringHuntingOpenLV;
        info.tipid = 10036;
        lstInit.Add(info);
        info.pname = PanelName.PN_Button_HardType;
        info.openLvl = 10;
        info.tipid = 10037;
        lstInit.Add(info);
        m_LvlInfo = lstInit;
    }
    public static void ChangeLvOpenNum(PanelName name)
    {
        // Indexing by the enum value works only because the constructor adds entries in enum
        // order.
        if((int)name < m_LvlInfo.Count)
        {
            OpenLvlInfo _info = (OpenLvlInfo)m_LvlInfo[(int)name];
            if (name == PanelName.PN_ArmyGroup)
            {
                CData_ParameterConfig_Element Value = CData_ParameterConfig.GetInstance().GetValue_ByIndex("UnionJoinLvLimited");
                if (!Value.GetError())
                {
                    _info.openLvl = int.Parse(Value.m_Value);
                    
                    // Without this store the parsed level would be lost, since _info is a copy and
                    // not the boxed entry.
                    m_LvlInfo[(int)name]= _info;
                }
            }
        }
    }
    public static bool CheckIsOpen(PanelName name, bool isNeedTip = true)
    {
        if (name==PanelName.PN_ArmyGroup)
        {
            ChangeLvOpenNum(name);
        }
        int count = m_LvlInfo.Count;
        for (int i = 0; i < count; i++)
        {
            OpenLvlInfo value = (OpenLvlInfo)m_LvlInfo[i];
            if (name == value.pname)
            {
                // An equal level counts as open, so a required level of 9 passes at player level
                // 9.
                if (value.openLvl <= UnitySystemConf.SystemData.m_ucLevel)
                {
                    return true;
                }
                else
                {
                    if (isNeedTip)
                    {
                        MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, (ushort)value.tipid);
                    }
                }
                return false;
            }
        }
        // A name with no entry is reported closed, and no tip is shown.
        return false;
    }
}
