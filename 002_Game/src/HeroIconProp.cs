/*
 * Holds the state of one hero icon frame: its selection state, its config entry, its scene object,
 * its UI frame and its click target, with properties wrapping three of the fields.
 */
using UnityEngine;
using System;

/// <summary>
/// 出战的框面属性
/// </summary>
[System.Serializable]
class HeroIconProp
{
   public HeroState m_state;   //当前状态
   CData_Hero_Element m_config;//框面配置检查集
   public GameObject m_object;//框面对象
   UI_SelHeroHeadUI m_frame; //UI对象
   public UIherohead m_SelHeroHead;
   public GameObject m_ClickObj;//点击对象

   public CData_Hero_Element Config
   {
       get { return m_config; }
       set { m_config = value; }
   }

   public GameObject Object
   {
       get { return m_object; }
       set { m_object = value; }
   }

   public UI_SelHeroHeadUI HeroIconFrame
   {
       get { return m_frame; }
       set { m_frame = value; }
   }
   /// <summary>
   /// Values start at zero, so a new instance's m_state is NoSelected until set.
   /// </summary>
   public enum HeroState
   {
       NoSelected = 0, //还没选择
       Selected,   //已选择 
       Lock    //锁住
   }
}
