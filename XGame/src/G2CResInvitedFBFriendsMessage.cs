/*
 * Server reply that returns a list of friend names under EG2CPlayerSystem.ResInvitedFBFriends, and
 * PlayerSystemMessagePool registers a handler for it. The body is the single Friends list, written
 * and read as one value.
 */
using System.Collections.Generic;
public class G2CResInvitedFBFriendsMessage : XDatagramMessage
{ 
        /// <summary>
        /// #好友名字
        /// </summary>
        public List<string> Friends = new List<string>();

        public G2CResInvitedFBFriendsMessage()
        {
            
        }
        
        public override short MessageId
        {
            get { return (short) EG2CPlayerSystem.ResInvitedFBFriends; }
        }

        public override void Deserialize(XDatagramReader r)
        {
                r.Read(out Friends);
            
        }
        
        public override void Serialize(XDatagramWriter w)
        {
                w.Write(Friends);
            
        }
}   
