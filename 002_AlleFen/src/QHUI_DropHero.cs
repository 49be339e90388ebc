/*
 * Marks a drop slot by index, which a dropped hero head pairs with its own index.
 */
using UnityEngine;

//用于判断死亡英雄的位置
public class QHUI_DropHero : MonoBehaviour
{
    public int index;
}
