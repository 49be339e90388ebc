/*
 * Hands out integer ids, each owning a time-scale factor that starts at 1, from a lazily created
 * shared instance. Ids count up from 0. Clear drops all factors and restarts the ids at 0.
 */
using UnityEngine;
using System;
using AlleFen.BattleScriptMaker;
using AlleFen;
public class TimeScaleManager {
	//Current Count
	protected int currentCount;
	
	public TimeScaleManager(){
		Clear();
	}
	
	protected QHDictionary<int, float> mDict = new QHDictionary<int, float>();
	
	protected static TimeScaleManager _instance = null;
	
	public static TimeScaleManager instance{
		get{
			if( _instance == null )
				_instance = new TimeScaleManager();
			
			return _instance;
		}
	}
	
	public float this[int index]{
		get{
			if( mDict.ContainsKey(index) ){
				return mDict[index];
			}
			// An unknown id throws instead of returning a default, which is why BattleExCharacter
			// checks HadTimeScale before reading.
			throw new IndexOutOfRangeException("Invalid index!");
		}
		set{
			if( !SetTimeScale(index, value) ){
				throw new IndexOutOfRangeException("Invalid index!");
			}
		}
	}
	
	public void Clear(){
		currentCount = 0;
		mDict.Clear();
	}
	
	public bool HadTimeScale(int id){
		return mDict.ContainsKey(id);
	}
	
	public int AddTimeScale(){
		int id = currentCount++;
		mDict.Add(id, 1);
		return id;
	}
	
	public bool SetTimeScale(int id, float scale){
		if( mDict.ContainsKey(id) ){
			mDict[id] = scale;
			return true;
		}
		return false;
	}
}
