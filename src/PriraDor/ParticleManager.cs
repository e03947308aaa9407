/*
 * Works as a lazy singleton: the first read of Instance loads the ParticleManager prefab into
 * mInstance through UIUtils.LoadPrefab, and later reads return that cached object.
 */
using UnityEngine;

namespace PriraDor {
public class ParticleManager : MonoBehaviour {
    private static ParticleManager mInstance;
    public static ParticleManager Instance {
        get {
            if (mInstance == null) {
                UIUtils.LoadPrefab<ParticleManager> (ref mInstance, "ParticleManager", true, true);
            }
            return mInstance;
        }
    }
    void Start () {
        
    }
    
    void Update () {
    
    }
}
}
