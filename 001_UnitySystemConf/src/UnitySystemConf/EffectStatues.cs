/*
 * Holds one effect record entirely as strings: id, level, operation and four values, the
 * chanTatolTime and chanIntTime timings, type, interaction data and three layers. No parsing or
 * checking happens here, so callers must convert each value themselves.
 */
namespace UnitySystemConf
{
    public class EffectStatues
    {
        /// <summary>
        /// 点效果ID
        /// </summary>
        public string effectID;
        /// <summary>
        /// 点效果等级
        /// </summary>
        public string effectLv;
        /// <summary>
        /// 效果属性
        /// </summary>
        public string operEnum;
        /// <summary>
        /// Four generic values stored raw, with no meaning fixed by this class.
        /// </summary>
        public string value0;
        public string value1;
        public string value2;
        public string value3;
        public string chanTatolTime;
        public string chanIntTime;
        public string effType;
        /// <summary>
        /// 效果交互类型
        /// </summary>
        public string interType;
        /// <summary>
        /// 效果互斥列表
        /// </summary>
        public string InterIDList;
        /// <summary>
        /// 效果
        /// </summary>
        public string OverMax;
        /// <summary>
        /// 命中效果
        /// </summary>
        public string hitEff;
        /// <summary>
        /// 效果ing效果
        /// </summary>
        public string keepEff;
        /// <summary>
        /// 效果1
        /// </summary>
        public string layer1AttrID1;
        /// <summary>
        /// Each layer has three attribute slots, each an ID string paired with a value string.
        /// </summary>
        public string layer1AttrValue1;
        public string layer1AttrID2;
        public string layer1AttrValue2;
        public string layer1AttrID3;
        public string layer1AttrValue3;
        public string layer1OperType;
        public string layer1Para1;
        public string layer1Para2;
        public string layer1Para3;
        /// <summary>
        /// 效果2
        /// </summary>
        public string layer2OperType;
        public string layer2Para1;
        public string layer2Para2;
        public string layer2Para3;
        /// <summary>
        /// 效果3
        /// </summary>
        public string layer3OperType;
        public string layer3Para1;
        public string layer3Para2;
        public string layer3Para3;
        /// <summary>
        /// The attribute ID/value pairs of layers 2 and 3 have the same shape as those of layer 1.
        /// </summary>
        public string layer2AttrID1;
        public string layer2AttrValue1;
        public string layer2AttrID2;
        public string layer2AttrValue2;
        public string layer2AttrID3;
        public string layer2AttrValue3;
        public string layer3AttrID1;
        public string layer3AttrValue1;
        public string layer3AttrID2;
        public string layer3AttrValue2;
        public string layer3AttrID3;
        public string layer3AttrValue3;
    }
}
