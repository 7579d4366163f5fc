/*
 * Keeps the final's UI selection state in a lazily created shared instance: the round shown, the
 * selected side and area, the progress phase (starting at setDef) and a position flag.
 * InitMyPosFlag sets that flag by comparing the two groups' server ranks.
 */
using UnityEngine;

public class CUnionPvpFinalState {


    public static CUnionPvpFinalState Instance()
    {
        if (_Instance == null)
        {
            _Instance = new CUnionPvpFinalState();
        }
        return _Instance;
    }

    static private CUnionPvpFinalState _Instance;

    public enum FinalType
    {
        none,
        semifinals,
        final,
    }

    public FinalType m_curFinalType;

    public enum PosType
    {
        pos,
        pos2,
    }

    public PosType m_curPosFlag;

    public enum CampType
    {
        my,
        enemy,
    }

    public CampType m_curCampFlag;

    public CUnionPvpFinalData.enumGroupAreaType m_curAreaType;

    public ProgressState m_curPvpState = ProgressState.setDef;

    public enum ProgressState
    {
        firstDef,
        setDef,   
        prepare,
        battle,
        endBattle,
    }

    /// <summary>
    /// Equal ranks give pos; for example, myRank 5 against enemyRank 3 gives pos2.
    /// </summary>
    public void InitMyPosFlag(int myRank, int enemyRank)
    {
        //以全服名次为准，名次大的，标志为pos2,名次小的，标志位为pos
        if (myRank > enemyRank)
        {
            m_curPosFlag = PosType.pos2;
        }
        else
        {
            m_curPosFlag = PosType.pos;            
        }

    }



}
