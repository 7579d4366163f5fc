/*
 * Declares a byte-array-to-byte simulator interface and a callback receiving a MessageKind.
 */
using UnityEngine;

public interface iSimulator
{
	byte sim(byte[] bytes);
}
public delegate void OnWaitMsgAckTimeOut(MessageKind msgid);
