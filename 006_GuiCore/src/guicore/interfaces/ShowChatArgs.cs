/*
 * Event arguments for showing chat, built from either a user list or one chat message; the
 * property not given stays null, and null goes to the base.
 */
using System.Collections.Generic;
using core.data;
using guicore.controls.panels;
using interfaces;

namespace guicore.interfaces
{
  public class ShowChatArgs: ParamEventArgs
  {
    private List<User> FUserList;
    private ChatMessage FChatMessage;

    public List<User> UserList
    {
      get{return FUserList;}
    }

    public ChatMessage ChatMessage
    {
      get{return FChatMessage;}
    }

    public ShowChatArgs(List<User> userList):
      base(null)
    {
      FUserList = userList;
    }

    public ShowChatArgs(ChatMessage chatMessage) :
      base(null)
    {
      FChatMessage = chatMessage;
    }
  }
}
