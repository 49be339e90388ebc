/*
 * Keeps the GameObject carrying this component alive across scene loads.
 */
using UnityEngine;

/// <summary>
/// 经过初始化检查后启动的脚本,永不摧毁
/// </summary>
public class GlobalObject : MonoBehaviour
{
    void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }
}
