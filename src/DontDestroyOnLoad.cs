/*
 * Marks its own GameObject in Start so it survives scene loads.
 */
using UnityEngine;

// 确保这个对象不会被销毁，放在所有的最开始的scen里直接使用，不要自己创建
public class DontDestroyOnLoad : MonoBehaviour {
    void Start() {
        DontDestroyOnLoad(this.gameObject);
    }
}
