/*
 * Base for table classes, carrying only a public isInitialized flag that neither constructor sets.
 */
using UnityEngine;

public class QH_Table_Base {
	//是否已经初始化
	public bool isInitialized;
	
    public QH_Table_Base() { }

	public QH_Table_Base(string fileName) {
	}
}
