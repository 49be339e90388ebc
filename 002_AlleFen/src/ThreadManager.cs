using System.Collections.Generic;
using System.Threading;

/// <summary>
/// Background threads of the game, as background threads so they never keep the process alive.
/// </summary>
public class ThreadManager
{
	private static ThreadManager instance;
	private readonly List<Thread> threads = new List<Thread> ();

	public static ThreadManager Instance {
		get {
			if (instance == null) {
				instance = new ThreadManager ();
			}
			return instance;
		}
	}

	public Thread StartThread (ThreadStart start)
	{
		Thread thread = new Thread (start);
		thread.IsBackground = true;
		lock (threads) {
			threads.Add (thread);
		}
		thread.Start ();
		return thread;
	}

	/// <summary>
	/// Forgets the thread; one still running is interrupted at its next wait.
	/// </summary>
	public void StopThread (Thread thread)
	{
		if (thread == null) {
			return;
		}
		lock (threads) {
			threads.Remove (thread);
		}
		if (thread.IsAlive) {
			thread.Interrupt ();
		}
	}
}
