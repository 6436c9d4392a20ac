/// <summary>
/// Client request with an empty body: Serialize and Deserialize do nothing, so only the
/// EC2GPlayerSystem.ReqInvitedFBFriends message id carries the request.
/// </summary>
public class C2GReqInvitedFBFriendsMessage : XDatagramMessage
{ 

        public C2GReqInvitedFBFriendsMessage()
        {
            
        }
        
        public override short MessageId
        {
            get { return (short) EC2GPlayerSystem.ReqInvitedFBFriends; }
        }

        public override void Deserialize(XDatagramReader r)
        {
            
        }
        
        public override void Serialize(XDatagramWriter w)
        {
            
        }
}   
