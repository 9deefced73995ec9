#define NZ_UNITY

using System;
using System.Threading;
using Valrinor.Base;
using System.Diagnostics;

#if NZ_UNITY
using UnityEngine;
#endif

namespace Valrinor.Base
{
	public class NZDebug : NZSingleton<NZDebug>
	{
		public enum LogLevel
		{
			NONE = 0,
			ERROR,
			DEBUG,
			VERBOSE
		}

		private static string __prefixEnter;
		private static string __prefixLeave;
		private static string __prefixCallback;
		private static string __fmtVerbose;
		private static string __fmtDebug;
		private static string __fmtError;
		private static string __fmtWarning;

		public bool useUnityLog = true;

		private LogLevel _level;
		private object   _sync;

		static NZDebug()
		{
			NZDebug.Instance.useUnityLog = Application.isEditor;

			if( NZDebug.Instance.useUnityLog ) {
				__prefixEnter    = "<color=cyan>[ENTER]</color> ";
				__prefixLeave    = "<color=cyan>[LEAVE]</color> ";
				__prefixCallback = "<color=cyan>[CALLBACK]</color> ";
				__fmtVerbose     = "<color=green>[{0}][VERBOSE][{1}]</color> {2}"; // color never should be lime
				__fmtDebug       = "<color=yellow>[{0}][DEBUG][{1}]</color> {2}";
				__fmtError       = "[{0}][ERROR][{1}] {2}";
				__fmtWarning     = "[{0}][WARNING][{1}] {2}";
			} else {
				__prefixEnter    = "[ENTER] ";
				__prefixLeave    = "[LEAVE] ";
				__prefixCallback = "[CALLBACK] ";
				__fmtVerbose     = "[{0}][VERBOSE][{1}] {2}";
				__fmtDebug       = "[{0}][DEBUG][{1}] {2}";
				__fmtError       = "[{0}][ERROR][{1}] {2}";
				__fmtWarning     = "[{0}][WARNING][{1}] {2}";
			}
		}

		public NZDebug()
		{
			_level = LogLevel.NONE;
			_sync = new object();
		}

		private LogLevel level
		{
			get { lock( _sync ) { return _level; } }
			set { lock( _sync ) { _level = value; } }
		}

		private void Unity_Log( string log )
		{
			#if NZ_UNITY
			UnityEngine.Debug.Log( log );
			#endif
		}

		private void Unity_LogWarning( string log )
		{
			#if NZ_UNITY
			UnityEngine.Debug.LogWarning( log );
			#endif
		}

		private void Unity_LogError( string log )
		{
			#if NZ_UNITY
			UnityEngine.Debug.LogError( log );
			#endif
		}

		private void Unity_LogException( Exception e )
		{
			#if NZ_UNITY
			UnityEngine.Debug.LogException( e );
			#endif
		}

		private void System_Log( string log )
		{
			Console.Out.WriteLine( log );
		}

		private void System_LogWarning( string log )
		{
			System_Log( log );
		}

		private void System_LogError( string log )
		{
			try {
				System_Log( log );
				PrintStackTrace( 3 );
			}
			catch( Exception e ) {
				System_Log( e.ToString() );
				PrintStackTrace( 0 );
			}
		}

		private void System_LogException( Exception e )
		{
			try {
				System_Log( e.ToString() );
			}
			catch( Exception er ){
				System_Log( er.ToString() );
				PrintStackTrace( 0 );
			}
		}

		private void PrintStackTrace( int skipFrames )
		{
			System.Diagnostics.StackTrace stackTrace = new System.Diagnostics.StackTrace( skipFrames, true );
			string prefix = "    ";
			for( int i = 0; i < stackTrace.FrameCount; ++i ) {
				StackFrame frame = stackTrace.GetFrame( i );
				System_Log( string.Format( prefix + " at {0} in {1}:{2}",
				                           frame.GetMethod(),
				                           frame.GetFileName(),
				                           frame.GetFileLineNumber() ) );
			}
		}

		#region public static
		public static LogLevel logLevel
		{
			set { NZDebug.Instance.level = value; }
			get { return NZDebug.Instance.level; }
		}

		public static void Enter( string method )
		{
			Verbose( __prefixEnter + method );
		}

		public static void Enter( string method, string messages )
		{
			Enter( method + " - " + messages );
		}

		public static void Leave( string method )
		{
			Verbose( __prefixLeave + method );
		}

		public static void Leave( string method, string messages )
		{
			Leave( method + " - " + messages );
		}

		public static void Callback( string method )
		{
			Verbose( __prefixCallback + method );
		}

		public static void Callback( string method, string messages )
		{
			Callback( method + " - " + messages );
		}

		public static void Verbose( string log )
		{
			if( NZDebug.logLevel >= LogLevel.VERBOSE ) {
				if( NZDebug.Instance.useUnityLog ) {
					NZDebug.Instance.Unity_Log( string.Format( __fmtVerbose, DateTime.Now, Thread.CurrentThread.ManagedThreadId, log ) );
				} else {
					NZDebug.Instance.System_Log( string.Format( __fmtVerbose, DateTime.Now, Thread.CurrentThread.ManagedThreadId, log ) );
				}
			}
		}

		public static void Debug( string log )
		{
			if( NZDebug.logLevel >= LogLevel.DEBUG ) {
				if( NZDebug.Instance.useUnityLog ) {
					NZDebug.Instance.Unity_Log( string.Format( __fmtDebug, DateTime.Now, Thread.CurrentThread.ManagedThreadId, log ) );
				} else {
					NZDebug.Instance.System_Log( string.Format( __fmtDebug, DateTime.Now, Thread.CurrentThread.ManagedThreadId, log ) );
				}
			}
		}

		public static void Error( string log )
		{
			if( NZDebug.logLevel >= LogLevel.ERROR ) {
				if( NZDebug.Instance.useUnityLog ) {
					NZDebug.Instance.Unity_LogError( string.Format( __fmtError, DateTime.Now, Thread.CurrentThread.ManagedThreadId, log ) );
				} else {
					NZDebug.Instance.System_LogError( string.Format( __fmtError, DateTime.Now, Thread.CurrentThread.ManagedThreadId, log ) );
				}
			}
		}

		public static void Warning( string log )
		{
			if( NZDebug.Instance.useUnityLog ) {
				NZDebug.Instance.Unity_LogWarning( string.Format( __fmtWarning, DateTime.Now, Thread.CurrentThread.ManagedThreadId, log ) );
			} else {
				NZDebug.Instance.System_LogWarning( string.Format( __fmtWarning, DateTime.Now, Thread.CurrentThread.ManagedThreadId, log ) );
			}
		}

		public static void Exception( Exception e )
		{
			if( NZDebug.Instance.useUnityLog ) {
				NZDebug.Instance.Unity_LogException( e );
			} else {
				NZDebug.Instance.System_LogException( e );
			}
		}
		#endregion
	}
}
