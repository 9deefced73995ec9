/*
 * Bridges managed code to the native Valrinor library. A synchronous request returns an integer
 * handle, the response length is then queried, and the text is copied into a buffer. Any failure
 * on that path is logged and turned into a JSON reply whose result object carries INTERNAL_ERROR
 * and the exception text. Asynchronous requests hand a callback to the native side, which calls it
 * with the response.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Valrinor.Base;

namespace Valrinor.InterfaceBroker
{
	internal class NZInterfaceBroker
	{
		private const string nativeLibName = "Valrinor";

		[DllImport( nativeLibName, EntryPoint = entryPointSynchronousRequest, CallingConvention = CallingConvention.Cdecl )]
		private extern static int internal_synchronousRequest( string request );

		[UnmanagedFunctionPointerAttribute( CallingConvention.Cdecl )]
		public delegate void asyncRequestCallback( string response );

		[DllImport( nativeLibName, EntryPoint = entryPointAsynchronousRequest, CallingConvention = CallingConvention.Cdecl )]
		private extern static
		void internal_asynchronousRequest( string request,
                                           [MarshalAs(UnmanagedType.FunctionPtr)]
                                           asyncRequestCallback callback );

		[DllImport( nativeLibName, EntryPoint = entryPointGetResponseLength, CallingConvention = CallingConvention.Cdecl )]
		private extern static int internal_getResponseLength( int responseHandle );

		[DllImport( nativeLibName, EntryPoint = entryPointGetResponse, CallingConvention = CallingConvention.Cdecl )]
		private extern static bool internal_getResponse( int responseHandle, StringBuilder strBuilder, int bufferSize );

		//////////////////////////////////////////////////////////
        // Entry Point
        //////////////////////////////////////////////////////////
		const string entryPointSynchronousRequest  = "NZSynchronousRequest";
		const string entryPointAsynchronousRequest = "NZAsynchronousRequest";
		const string entryPointGetResponseLength   = "NZGetResponseLength";
		const string entryPointGetResponse         = "NZGetResponse";

		public static string SynchronousRequest( string request )
		{
			// This runs before the try, so a null request throws out of the method instead of
			// becoming the INTERNAL_ERROR reply.
			NZDebug.Enter( "NZInterfaceBroker::SynchronousRequest - " + request.ToString() );
			try {
				int handle = internal_synchronousRequest( request );
				// A zero handle means the native request failed, and throwing routes it to the
				// catch that builds the error reply.
				if( handle == 0 ) {
					throw new Exception( "internal_synchronousRequest failure" );
				}

				int responseLen = internal_getResponseLength( handle );
				// An empty response also counts as failure and becomes INTERNAL_ERROR.
				if( responseLen <= 0 ) {
					throw new Exception( "internal_getResponseLength returned 0" );
				}

				// The capacity leaves one char for the native terminator: a 10-char response gets
				// an 11-char buffer, and Capacity is passed as its size.
				StringBuilder strBuilder = new StringBuilder( responseLen + 1 );
				if( !internal_getResponse( handle, strBuilder, strBuilder.Capacity ) ) {
					throw new Exception( "internal_getResponse failure" );
				}

				NZDebug.Leave( "NZInterfaceBroker::SynchronousRequest - " + strBuilder.ToString() );
				return strBuilder.ToString();
			}
			catch( Exception e ) {
				NZDebug.Exception( e );
				// The code is cast to int, so the JSON holds the number -99.
				Dictionary<string, object> dic = new Dictionary<string, object>() { { "result", new Dictionary<string, object>() { { "code", (int)NZResult.ResultCode.INTERNAL_ERROR }, { "description", e.ToString() } } } };
				NZDebug.Leave( "NZInterfaceBroker::SynchronousRequest" );
				return NZJson.ObjectToJson( dic );
			}
		}

		public static void AsynchronousRequest( string request, asyncRequestCallback callback )
		{
			NZDebug.Enter( "NZInterfaceBroker::AsynchronousRequest - " + request.ToString() );
			try {
				// The delegate is marshalled as a function pointer, so the caller must keep it
				// referenced until the native side calls it.
				internal_asynchronousRequest( request, callback );
				NZDebug.Leave( "NZInterfaceBroker::AsynchronousRequest" );
			} catch( Exception e ) {
				NZDebug.Exception( e );
				// The caller is answered with the failure reply that SynchronousRequest gives.
				callback( NZJson.ObjectToJson( new Dictionary<string, object>() { { "result", new Dictionary<string, object>() { { "code", (int)NZResult.ResultCode.INTERNAL_ERROR }, { "description", e.ToString() } } } } ) );
				NZDebug.Leave( "NZInterfaceBroker::AsynchronousRequest" );
			}
		}
	}
}
