/// <summary>
/// Chat channel and receive codes; values are declared out of numeric order.
/// </summary>
public enum ChatInfoType
{
    NULL = 0,
    WorldChat = 1,
    PrivateChat = 2,
    Armychat = 7,
    StartReceiveChat = 4,
    DoNotReceiveChat = 5,
    GM = 6,
    NewGet = 8,
}
