/*
 * Receives the DuihuanjuanCommand reply but takes no action on fault or on success, and reads no
 * data.
 */
using game.facade;
using game.util;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using com.game.net;

public class DuihuanjuanResponse : BaseResponse
{
	
	public DuihuanjuanResponse()
	{
	}

	
	public override void onFault(IByteBuffer data)
	{
		return;
	}

	
	public override void onSuccess(IByteBuffer data)
	{
	}
}
