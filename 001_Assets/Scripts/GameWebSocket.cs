/*
 * Opens a client WebSocket to a given URL and keeps receiving from it, joining fragmented frames
 * into whole messages that are passed to recMsgHandler as new byte arrays. WebSocketInit must run
 * first, because it creates ws and the token that sendMsgToServe uses for outgoing binary
 * messages. After connecting, it sets isConnect, calls the completion callback, then loops until a
 * Close frame arrives; any exception ends the loop and is only written to the console.
 */
using System;
using System.Net.WebSockets;
using System.Threading;
using UnityEngine;
using System.Collections;

public class GameWebSocket : MonoBehaviour
{
	public ClientWebSocket ws;
	public float netCutTime=10f;   //10秒后推出 
	private CancellationToken ct;
	public System.Action<byte[]> recMsgHandler;
	public bool isConnect=false;
	private System.Action cutupAction;
    // Use this for initialization
    void Start()
    {
    }

    public async void WebSocketInit(string surl, System.Action connectCompleteAction, System.Action cutupAction)
    {
        try
        {
            ws = new ClientWebSocket();
            ws.Options.SetBuffer(4096,4096);
            // A default CancellationToken never signals cancellation, so connect and send are not
            // cancelled through it.
            ct = new CancellationToken();
            this.cutupAction = cutupAction;
            Uri serverUri = new Uri(surl);
            await ws.ConnectAsync(serverUri, ct);
            isConnect=true;
            Debug.Log("websocket connect complete!!!");
            connectCompleteAction();
            byte[] bytes=new byte[409600];
            int offset=0;
            bool oversized=false;
            while (true)
            {
                byte[] result = new byte[10240];
                WebSocketReceiveResult retMessage = await ws.ReceiveAsync(new ArraySegment<byte>(result), new CancellationToken());
                if(retMessage.MessageType == WebSocketMessageType.Close){
                	break;
                }
                netCutTime=10f;
                int length=retMessage.Count;
                // Frames are appended while the running total fits the 409600-byte buffer; once
                // one does not fit, the message is flagged and its remaining frames are skipped.
                // E.g. offset 405000 plus a 10240-byte frame exceeds 409600, so oversized becomes
                // true.
                if(!oversized && length <= bytes.Length-offset){
                	Buffer.BlockCopy(result,0,bytes,offset,length);
                	offset+=length;
                }else{
                	oversized=true;
                }
                if(retMessage.EndOfMessage){
                	if(oversized){
                		Debug.Log("websocket message larger than receive buffer, dropped");
                	}else if(recMsgHandler != null){
                		byte[] recResult=new byte[offset];
                		Buffer.BlockCopy(bytes,0,recResult,0,offset);
	                	recMsgHandler(recResult);
	                }
	                // Resetting offset and the flag after the final frame makes the next message
	                // start at the beginning of the buffer.
	                offset=0;
	                oversized=false;
                }
            }
        }
        catch (Exception exp)
        {
            System.Console.WriteLine(exp.Message);
        }
    }

    public IEnumerator sendMsgToServe(byte[] databytes){

    	yield return ws.SendAsync(new ArraySegment<byte>(databytes, 0, databytes.Length), WebSocketMessageType.Binary, true, ct);
    }
}
