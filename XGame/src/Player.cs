/*
 * Holds one player's basic profile fields plus a table of numeric attributes keyed by
 * PlayerAttributeType; the ID is fixed at construction and the other fields can be changed.
 */
using System.Collections.Generic;

public class Player
{
    private long mID;
    private string mName;
    private int mVip;
    private int mLevel;
    private string mHead;
    private PlayerState mState;
    private Dictionary<PlayerAttributeType, long> mPlayerAttribute = new Dictionary<PlayerAttributeType, long>();

    public Player(long id, string name = "")
    {
        mID = id;
        mName = name;
    }

    public long ID
    {
        get { return mID; }
    }

    public string Name
    {
        get { return mName; }
        set { mName = value; }
    }

    public int Vip
    {
        get { return mVip; }
        set {
            mVip = value;
        }
    }

    public int Level
    {
        get { return mLevel; }
        set { mLevel = value; }
    }

    public string Head
    {
        get { return mHead; }
        set { mHead = value; }
    }

    public PlayerState State
    {
        get { return mState; }
        set { mState = value; }
    }

    public long GetPlayerAttribute(PlayerAttributeType type)
    {
        long value;
        if(mPlayerAttribute.TryGetValue(type,out value))
        {
            return value;
        }
        // An attribute never set reads as 0, the same as one set to 0.
        return 0;
    }

    public virtual void SetPlayerAttribute(PlayerAttributeType type, long value)
    {
        // Adds the entry or overwrites an existing one; subclasses may override this.
        mPlayerAttribute[type] = value;
    }
}
