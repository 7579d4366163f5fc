/*
 * An empty MonoBehaviour; here it only hosts the loader task coroutines.
 */
namespace ResMgr.Resource
{
    using UnityEngine;

    public class UFResRootScript : MonoBehaviour
    {
    }

}
