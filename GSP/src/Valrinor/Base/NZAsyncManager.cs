#define NZ_UNITY

using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using Valrinor.Base;

#if NZ_UNITY
using UnityEngine;
#endif

namespace Valrinor.Base
{

	public sealed class NZAsyncManager : NZSingletonGO<NZAsyncManager>
	{
		private bool        _disabled       = false;
		private int         _workingThreadCount;
		private int         _maxThreadCount = 4;
		private object      _countLock      = new object();

		private Queue<Action> _asyncActions      = new Queue<Action>();
		private Queue<Action> _mainThreadactions = new Queue<Action>();

		private NZAsyncManager()
		{
		}

		public int workingThreadCount
		{
			get {
				lock( _countLock ) {
					return _workingThreadCount;
				}
			}
		}

		private void IncreaseWorkingThreadCount()
		{
			lock( _countLock ) {
				_workingThreadCount++;
			}
		}

		private void decreaseWorkingThreadCount()
		{
			lock( _countLock ) {
				_workingThreadCount--;
			}
		}

		public void QueueOnMainThread( Action action )
		{
			NZDebug.Enter( "NZAsyncManager::QueueOnMainThread" );

			if( _disabled ) {
				return;
			}

			lock( _mainThreadactions ) {
				_mainThreadactions.Enqueue( action );
			}

			NZDebug.Leave( "NZAsyncManager::QueueOnMainThread" );
		}

		public void RunAsync( Action a )
		{
			NZDebug.Enter( "NZAsyncManager::RunAsync(" + workingThreadCount + ")" );

			if( _disabled ) {
				return;
			}

			lock( _asyncActions ) {
				_asyncActions.Enqueue( a );

				if( workingThreadCount < _maxThreadCount ) {
					IncreaseWorkingThreadCount();
					ThreadPool.QueueUserWorkItem( new WaitCallback( ThreadProc ), null );
				}
			}

			NZDebug.Leave( "NZAsyncManager::RunAsync(" + workingThreadCount + ")" );
		}

		private void ThreadProc( object obj )
		{
			NZDebug.Enter( "NZAsyncManager::ThreadProc(" + workingThreadCount + ")" );

			while( true ) {
				if( _disabled ) {
					decreaseWorkingThreadCount();
					break;
				}

				Action a = null;
				lock( _asyncActions ) {
					if( _asyncActions.Count > 0 ) {
						a = _asyncActions.Dequeue();
					} else {
						// Counted out under the queue's lock, so RunAsync starts a thread for what it queues next.
						decreaseWorkingThreadCount();
						break;
					}
				}

				if( a != null ) {
					try {
						a();
					}
					catch( Exception e ) {
						NZDebug.Exception( e );
					}
				}
			}

			NZDebug.Leave( "NZAsyncManager::ThreadProc(" + workingThreadCount + ")" );
		}

		#region

#if NZ_UNITY
		private void OnEnable()
		{
			_disabled = false;
			StartCoroutine( "OnMainThreadActionDelegate" );
		}

		private void OnDisable()
		{
			_disabled = true;
			StopCoroutine( "OnMainThreadActionDelegate" );

			lock( _asyncActions ) {
				_asyncActions.Clear();
			}

			lock( _mainThreadactions ) {
				_mainThreadactions.Clear();
			}

			WaitForAllWorkingThreads();
		}

		private void WaitForAllWorkingThreads()
		{
			while( workingThreadCount != 0 ) {
				Thread.Sleep( 10 );
			}
		}

		private IEnumerator OnMainThreadActionDelegate()
		{
			while( true ) {
				Action a = null;
				lock( _mainThreadactions ) {
					if( _mainThreadactions.Count > 0 ) {
						a = _mainThreadactions.Dequeue();
					}
				}

				if( a != null ) {
					try {
						a();
					}
					catch( Exception e ) {
						NZDebug.Exception( e );
					}
				} else {
					// Everything queued runs at once, outside the lock; the wait is only for an empty queue.
					yield return new WaitForSeconds( 0.5f );
				}
			}
		}
#endif
		#endregion
	}
}
