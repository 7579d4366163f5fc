/*
 * Caches references to the children of the PVP result panel prefab by fixed path: the edge and
 * middle anchors, a victory block with an item position under it, a separate lose block and a
 * close button. InitView fills every field on each call. Any path missing from the prefab makes
 * the lookup throw before the later fields are set.
 */
using UnityEngine;

public class UI_PvPResualtUI : UIScriptInfo
{
  public GameObject  m_UI_Pos;
  public GameObject  m_Anchor_Top;
  public GameObject  m_Anchor_TopLeft;
  public GameObject  m_Anchor_TopRight;
  public GameObject  m_Anchor_Left;
  public GameObject  m_Anchor_Middle;
  public GameObject  m_Vectory;
  public GameObject  m_ItemPos;
  public GameObject  m_Button_Close;
  public GameObject  m_Lose;
  public GameObject  m_Anchor_Right;
  public GameObject  m_Anchor_Bottom;
  public GameObject  m_Anchor_BottomLeft;
  public GameObject  m_Anchor_BottomRight;
  /// <summary>
  /// Returns early when the component has no game object; all paths start from this root.
  /// </summary>
  public override void InitView()
  {
    if(gameObject == null)
    {
      return;
    }
    m_UI_Pos = gameObject.transform.FindChild("m_UI_Pos").gameObject;
    m_Anchor_Top = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Top").gameObject;
    m_Anchor_TopLeft = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_TopLeft").gameObject;
    m_Anchor_TopRight = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_TopRight").gameObject;
    m_Anchor_Left = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Left").gameObject;
    m_Anchor_Middle = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle").gameObject;
    m_Vectory = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_Vectory").gameObject;
    // m_ItemPos lives inside the victory block, so it is hidden along with m_Vectory whenever that
    // block is inactive.
    m_ItemPos = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_Vectory/m_ItemPos").gameObject;
    m_Button_Close = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_Button_Close").gameObject;
    m_Lose = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_Lose").gameObject;
    m_Anchor_Right = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Right").gameObject;
    m_Anchor_Bottom = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Bottom").gameObject;
    m_Anchor_BottomLeft = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_BottomLeft").gameObject;
    m_Anchor_BottomRight = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_BottomRight").gameObject;
    InitArray();
    InitCloneObj();
  }
  
  private void InitArray()
  {
    InitArray2();
  }
  
  private void InitArray2()
  {
  }
  
  private void InitCloneObj()
  {
  }
}
