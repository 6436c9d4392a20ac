/*
 * Client request that asks the server to invite a list of friends by name. The body is only
 * Friends, and MessageId ties it to EC2GPlayerSystem.ReqInviteFackBookFriends.
 */
using System.Collections.Generic;
public class C2GReqInviteFackBookFriendsMessage : XDatagramMessage
{ 
        /// <summary>
        /// #好友名字
        /// </summary>
        public List<string> Friends = new List<string>();

        public C2GReqInviteFackBookFriendsMessage()
        {
            
        }
        
        public override short MessageId
        {
            get { return (short) EC2GPlayerSystem.ReqInviteFackBookFriends; }
        }

        public override void Deserialize(XDatagramReader r)
        {
                // The read hands back a list through the out parameter, so the empty list set at
                // declaration only matters for messages built locally.
                r.Read(out Friends);
            
        }
        
        public override void Serialize(XDatagramWriter w)
        {
                w.Write(Friends);
            
        }
}   
