/// <summary>
/// Declares three void callback types: one receives a Packet, and two receive an object.
/// </summary>
public delegate void OnMsgRetCallback(Packet stPacket);

public delegate void OnMsgDelegate(object obj);

public delegate void OnLogicDelegate(object obj);
