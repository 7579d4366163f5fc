/*
 * Serializable container with one list of BaseUnitAI entries that starts out empty.
 */
using System;
using System.Collections.Generic;
namespace UnitySystemConf
{
    [System.Serializable]
    public class EmenyTeams
    {
        public List<BaseUnitAI> emenyList = new List<BaseUnitAI>();
    }
}
