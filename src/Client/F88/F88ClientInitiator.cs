/*
 * On Start, instantiates the serialized coroutine runner prefab and constructs the client around
 * that runner.
 */
using UnityEngine;

namespace RENNOTIA.Client.F88
{
    public class F88ClientInitiator : F88MonoBehaviour
    {
        //Serialized
        [SerializeField] private CoroutineRunner _coroutinePrefab;

        //Code

        void Start()
        {
            CoroutineRunner c = Instantiate(_coroutinePrefab);
            F88Client client = new F88Client(c);
        }
    }
}
