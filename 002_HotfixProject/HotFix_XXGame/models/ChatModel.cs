/*
 * Keeps chat messages and chat partners in memory and persists them through
 * PlayerPrefsDataManager, each item saved under "<prefix>_<id>" plus one underscore-joined ID list
 * per prefix under "<prefix>_dicKeys". Saving a message or user first reloads the stored ID list,
 * appends the new ID and writes both the list and the item. RefreshLocal rebuilds the in-memory
 * dictionaries from storage: users first, then messages, because loading users resets the per-user
 * message index that loading messages fills. The "last" IDs it tracks hold the smallest, oldest
 * MsgID.
 */
using System.Collections.Generic;
using ILRuntimeMVCS;
using UnityEngine;
using Xiuxian.Zhangmen.Road;
using HotFix_XXGame.models.vo;
using HotFix_XXGame.unitls;
using System.Collections;
using System;

namespace HotFix_XXGame.models
{
public class ChatModel : MVCSModel
{
    public Dictionary<int, List<ChatVo>> ChatListDic = new Dictionary<int, List<ChatVo>>();
    public readonly int BubbleSizeDiff = 70;

    public Dictionary<int, List<ChatVo>> PriChatListDic = new Dictionary<int, List<ChatVo>>();
    public readonly int ContentXDiff = 25;
    public readonly int ChatItemCountMax = 50;
    public readonly int ChatTimestampHeight = 40;
    /// <summary>
    /// Mirror of the persisted message ID list; group and private message IDs are both appended to
    /// this one string.
    /// </summary>
    private string _storedMsgKeyString;
    public int _storedLastGroupMsgID;
    private string _storedPrivateMsgUserKeyString;
    /// <summary>
    /// Filled only by RefreshMessages from stored messages with GroupID &gt;= 0.
    /// </summary>
    public Dictionary<int, ChatVo> GroupChatMsgInfos { get; private set; } = new Dictionary<int, ChatVo>();
    public Dictionary<int, ChatUserInfo> ChatUserInfos { get; private set; } = new Dictionary<int, ChatUserInfo>();


    public Dictionary<int, ChatVo> ChatMsgInfos { get; private set; } = new Dictionary<int, ChatVo>();
    /// <summary>
    /// Per Uid, the smallest private MsgID seen so far.
    /// </summary>
    public Dictionary<int,int> StoredLastPrivateMsgID { get; private set; } = new Dictionary<int, int>();

    /// <summary>
    /// Per Uid, the IDs of stored private messages; a user with a saved ChatUserInfo gets an entry
    /// even with no messages.
    /// </summary>
    public Dictionary<int, HashSet<int>> PrivateChatUserToMsgIDs { get; private set; } = new Dictionary<int, HashSet<int>>();

    public string StoredMsgKeyString { get { return _storedMsgKeyString; } }
    public int StoredLastGroupMsgID { get { return _storedLastGroupMsgID; } }
    public string StoredPrivateMsgUserKeyString { get { return _storedPrivateMsgUserKeyString; } }
    public int CurrentGroupId { get; set; }

    public static string NAME = "ChatModel";
    public override void init()
    {

    }
    /// <summary>
    /// Loads everything from storage, then logs both stored key lists.
    /// </summary>
    public void InitTest()
    {
       
        RefreshLocal();

       
        Debug.Log($"本地私聊key: {_storedPrivateMsgUserKeyString}");
        Debug.Log($"本地群聊key: {_storedMsgKeyString}");

    }

    /// <summary>
    /// Looks only in ChatMsgInfos, so an ID missing there makes the indexer throw; an ID passed
    /// twice yields one entry.
    /// </summary>
    public HashSet<ChatVo> getPriMsgsByIDs(IEnumerable<int> msgIDs)
    {
        var temp = new HashSet<ChatVo>();
        foreach (var MsgID in msgIDs)
        {
            temp.Add(ChatMsgInfos[MsgID]);
        }
        return temp;

    }

    public void AddSave(ChatUserInfo data)
    {
        // Reloads the persisted list first, so the append below builds on stored data, not a stale
        // copy; e.g. "5_9" plus Uid 12 becomes "5_9_12".
        RefreshPrivateMsgUserKeyString();
        Debug.Log("存储聊天对象 " + data.Menpai);
        if (String.IsNullOrEmpty(StoredPrivateMsgUserKeyString))
        {
            _storedPrivateMsgUserKeyString =  data.Uid.ToString();
            
        }
        else
        {
            _storedPrivateMsgUserKeyString = StoredPrivateMsgUserKeyString + '_' + data.Uid.ToString();
        }

        PlayerPrefsDataManager.SetString(PlayerPrefsKeyToType.ChatUserData+ "_dicKeys", _storedPrivateMsgUserKeyString);
        PlayerPrefsDataManager.SaveSingle(string.Format("{0}_{1}", PlayerPrefsKeyToType.ChatUserData, data.Uid), data);
    }

    /// <summary>
    /// Refreshes both key strings so UpdateMsgAttrs appends to the persisted list.
    /// </summary>
    public void AddSave(ChatVo data)
    {
        RefreshMessageKeyString();
        RefreshPrivateMsgUserKeyString();
        UpdateMsgAttrs(data);
    }
    public bool isMsgStoredInMem(int MsgID)
    {
        return GroupChatMsgInfos.ContainsKey(MsgID) || ChatMsgInfos.ContainsKey(MsgID);
    }

    /// <summary>
    /// Compares whole tokens after splitting, so 12 does not match "112_7"; an empty list splits to
    /// one empty token and returns false.
    /// </summary>
    public bool isMsgStoredInLocal(int MsgID)
    {
        RefreshMessageKeyString();
        var MsgIDStr = MsgID.ToString();
        foreach (var msgID in _storedMsgKeyString.Split('_'))
        {
            if (MsgIDStr == msgID)
                return true;
        }

        return false;
    }
    
    public static bool isOlder(ChatVo a, ChatVo b)
    {
        return a.MsgID < b.MsgID;
    }

    public static bool isOlder(int a, int b)
    {
        return a < b;
    }
    
    /// <summary>
    /// Routes by GroupID and Uid: GroupID 0 takes the group branch, otherwise a positive Uid takes
    /// the private branch, anything else is only logged.
    /// </summary>
    private void UpdateMsgAttrs(ChatVo c)
    {
        // 是群聊消息
        if (c.GroupID == 0)
        {
            // Zero means no group message yet. With 40 stored, MsgID 35 replaces it and 50 leaves
            // it.
            if (_storedLastGroupMsgID == 0 || isOlder(c.MsgID, _storedLastGroupMsgID))
                _storedLastGroupMsgID = c.MsgID;
            // Empty list gives "35"; "35" then becomes "35_50".
            _storedMsgKeyString = String.IsNullOrEmpty(_storedMsgKeyString) ? c.MsgID.ToString() : _storedMsgKeyString + '_' + c.MsgID.ToString();
            PlayerPrefsDataManager.SetString(PlayerPrefsKeyToType.ChatVoData + "_dicKeys", _storedMsgKeyString);
            PlayerPrefsDataManager.SaveSingle(string.Format("{0}_{1}", PlayerPrefsKeyToType.ChatVoData, c.MsgID), c);
            return;
        }
        // 是私聊消息
        else if(c.Uid > 0)
        {
            // Stored before the comparison below, which looks up the current oldest message in
            // ChatMsgInfos by ID.
            ChatMsgInfos[c.MsgID] = c;
            if (!StoredLastPrivateMsgID.ContainsKey(c.Uid))
                StoredLastPrivateMsgID.Add(c.Uid, c.MsgID);
            else if (isOlder(c, ChatMsgInfos[StoredLastPrivateMsgID[c.Uid]]))
                StoredLastPrivateMsgID[c.Uid] = c.MsgID;
            
            if (String.IsNullOrEmpty(_storedMsgKeyString))
            {
                _storedMsgKeyString=  c.MsgID.ToString();
            }
            else
            {
                _storedMsgKeyString= _storedMsgKeyString + '_' + c.MsgID.ToString();
            }

            PlayerPrefsDataManager.SetString(PlayerPrefsKeyToType.ChatVoData + "_dicKeys", _storedMsgKeyString);
            PlayerPrefsDataManager.SaveSingle(string.Format("{0}_{1}", PlayerPrefsKeyToType.ChatVoData, c.MsgID), c);
            return;
        }

        DebugTest.Error($"ChatModel:: UpdateMsgAttrs: 未知频道{c.GroupID}或非法UID = {c.Uid}");
    }
    void RefreshMessageKeyString()
    {
        _storedMsgKeyString = PlayerPrefsDataManager.GetString(PlayerPrefsKeyToType.ChatVoData + "_dicKeys", "");
    }
    void RefreshPrivateMsgUserKeyString()
    {
        _storedPrivateMsgUserKeyString = PlayerPrefsDataManager.GetString(PlayerPrefsKeyToType.ChatUserData + "_dicKeys", "");
    }
    void RefreshMessages()
    {
        // A null result from storage is treated as no saved messages.
        var dict =
            PlayerPrefsDataManager.LoadDic<ChatVo>(PlayerPrefsKeyToType.ChatVoData) ??
            new Dictionary<int, ChatVo>();
        // Cleared so a repeated refresh neither keeps stale entries nor hits Add on an existing
        // key.
        GroupChatMsgInfos.Clear();
        ChatMsgInfos.Clear();
        StoredLastPrivateMsgID.Clear();
        _storedLastGroupMsgID = 0;
        foreach (var pair in dict)
        {
            // 是群聊消息
            if (pair.Value.GroupID >= 0)
            {
                GroupChatMsgInfos.Add(pair.Key, pair.Value);
                // The indexer is safe because _storedLastGroupMsgID was added earlier in this
                // loop.
                if (_storedLastGroupMsgID == 0 || isOlder(pair.Value, GroupChatMsgInfos[_storedLastGroupMsgID]))
                    _storedLastGroupMsgID = pair.Key;
            }
            // 是私聊消息
            else
            {
                ChatMsgInfos.Add(pair.Key, pair.Value);
                // Covers messages whose Uid has no saved ChatUserInfo, since RefreshChatUserInfos
                // only seeded known users.
                if (!PrivateChatUserToMsgIDs.ContainsKey(pair.Value.Uid))
                    PrivateChatUserToMsgIDs.Add(pair.Value.Uid, new HashSet<int>());
                PrivateChatUserToMsgIDs[pair.Value.Uid].Add(pair.Key);

                if (!StoredLastPrivateMsgID.ContainsKey(pair.Value.Uid))
                    StoredLastPrivateMsgID.Add(pair.Value.Uid, pair.Key);
                else if (isOlder(pair.Value, ChatMsgInfos[StoredLastPrivateMsgID[pair.Value.Uid]]))
                    StoredLastPrivateMsgID[pair.Value.Uid] = pair.Key;
            }
        }

    }
    void RefreshChatUserInfos()
    {
        ChatUserInfos =
            PlayerPrefsDataManager.LoadDic<ChatUserInfo>(PlayerPrefsKeyToType.ChatUserData) ??
            new Dictionary<int, ChatUserInfo>();
        // Reset here rather than in RefreshMessages, which is why RefreshMsgDictAndUserDict must
        // run this first.
        PrivateChatUserToMsgIDs.Clear();
        foreach (var pair in ChatUserInfos)
            PrivateChatUserToMsgIDs.Add(pair.Key, new HashSet<int>());
    }
    public void RefreshLocal()
    {
        RefreshMessageKeyString();
        RefreshPrivateMsgUserKeyString();
        RefreshMsgDictAndUserDict();
    }
    

    void RefreshMsgDictAndUserDict()
    {
        RefreshChatUserInfos();
        RefreshMessages();
    }
    /// <summary>
    /// Blanks only the stored user ID list; the entries saved per user remain under their own keys.
    /// </summary>
    public void EnsureLocalDataIsCleared()
    {
        PlayerPrefsDataManager.SetString(PlayerPrefsKeyToType.ChatUserData + "_dicKeys", "");
    }
    public void ClearData()
    {
        LocalData.DeleteAll();
    }
}
}
