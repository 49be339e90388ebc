/*
 * Moves this transform along a list of local points at Speed units per second and snaps onto each
 * point as it is reached. mRunType decides what happens at the ends. Points come from pathPoint at
 * Awake or from SetData. InitPathInfo snaps to point 0 and targets it, so the first tick arrives
 * there at once and then heads for point 1. Run and Stop switch enabled, which starts and stops
 * the ticking.
 */
using UnityEngine;
using System.Collections.Generic;

public class QH_RunWithPath : MonoBehaviour {
	public RunType mRunType;
	public float Speed;
	public GameObject[] pathPoint;
	
	private int targetPathIndex = 0;
	private float distance;
	private float currentRunLeagth = 0;
	private List<Vector3> path = new List<Vector3>();
	private Vector3 foward = Vector3.zero;
	private bool isFoward = true;

	void Awake () {
		// With fewer than two points the path stays empty, and the first RunTick disables the
		// component.
		if(pathPoint.Length > 1)
		{
			path.Clear();
			for(int i=0;i<pathPoint.Length;i++)
			{
				path.Add(pathPoint[i].transform.localPosition);
			}				
			InitPathInfo();
		}
	}

	// Update is called once per frame
	void Update () {
		RunTick();
	}
	
	public bool Run()
	{	
		if(path.Count <= 1)
		{
			return false;
		}		
	
		enabled = true;
		
		return true;
	}
	
	public void Stop()
	{
		enabled = false;
	}
	
	void InitPathInfo()
	{
		transform.localPosition = path[0];
		
		isFoward = true;
		
		SetTarget(0);
	}
	
	public void SetData(List<Vector3> Path)
	{
		// Keeps the caller's list itself, not a copy; InitPathInfo needs at least one point.
		path = Path;
		InitPathInfo();
	}
	
	void SetTarget(int index)
	{
		targetPathIndex = index;
		foward = (path[targetPathIndex] - transform.localPosition).normalized;
		distance = (path[targetPathIndex] - transform.localPosition).magnitude;
		currentRunLeagth = 0;		
	}
	
	public void RunTick()
	{
		if(path.Count <= 1)
		{
			enabled = false;
			return;
		}
		
		// foward has unit length, so this adds |Speed| * deltaTime. Reaching the segment length
		// snaps onto the target instead of stepping past it.
		currentRunLeagth += (Time.deltaTime * Speed * foward).magnitude;
		if(currentRunLeagth >= distance)
		{
			GetNextPathPoint();
		}
		else
		{
			transform.localPosition += foward*Time.deltaTime*Speed;
		}
	}	
	
	public void GetNextPathPoint()
	{
		transform.localPosition = path[targetPathIndex];
		
		if(isFoward)
		{
			// At the last point going forward, OnceTime stops and resets to the start and Loop
			// jumps back to the start. PingPong and PingPongLoop turn back toward the previous
			// point.
			if(targetPathIndex == path.Count - 1)
			{				
				if(mRunType == RunType.OnceTime)
				{
					Stop();
					InitPathInfo();
				}
				
				if(mRunType == RunType.Loop)
				{
					InitPathInfo();
				}
				
				if(mRunType == RunType.PingPong)
				{
					isFoward = false;
					SetTarget(targetPathIndex-1);
				}
				
				if(mRunType == RunType.PingPongLoop)
				{
					isFoward = false;
					SetTarget(targetPathIndex-1);
				}
			}else
			{
				SetTarget(targetPathIndex+1);
			}
		}else
		{
			// Back at point 0, OnceTime and Loop stop in place and PingPong resets, then stops.
			// PingPongLoop heads forward to point 1 again.
			if(targetPathIndex == 0)
			{				
				if(mRunType == RunType.OnceTime)
				{
					Stop();
				}
				
				if(mRunType == RunType.Loop)
				{
					Stop();
				}
				
				if(mRunType == RunType.PingPong)
				{
					InitPathInfo();
					Stop();
				}
				
				if(mRunType == RunType.PingPongLoop)
				{
					isFoward = true;
					SetTarget(1);
				}
			}else
			{
				SetTarget(targetPathIndex-1);
			}
		}
	}
}
