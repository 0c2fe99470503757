// Stand-in for the phone's own layer behind OSInterface: its album, the photo uploader and the chat service's SDK.
// Each answers as the phone does, on the main thread at the next frame, by calling the asking object's callback of
// that name. The album hands back the image file named by the environment variable ALBUM_IMAGE (none set, or no
// such file: the pick is cancelled); the uploader keeps the file in upload/ under the run's data folder
// (Application.persistentDataPath) and reports it complete; the chat SDK answers init, register (the chat account
// "chat" + the role id it is given) and login, delivers a sent message back to the sender's conversation as the
// service confirms it, and at login hands over the messages others sent: the lines of the file named by the
// environment variable CHAT_MESSAGES, each a message's JSON ({"channel":..,"sender":..,"text":..}).
using System;
using System.Collections;
using System.IO;
using UnityEngine;

public static class Phone
{
    public const string AlbumSetting = "ALBUM_IMAGE";
    public const string ChatMessagesSetting = "CHAT_MESSAGES";

    /// <summary>The album: the picked image as base64 to PickImageCallBack_Base64, an empty string when cancelled.</summary>
    public static void PickImage(MonoBehaviour receiver)
    {
        string path = Environment.GetEnvironmentVariable(AlbumSetting);
        bool picked = !string.IsNullOrEmpty(path) && File.Exists(path);
        Answer(receiver, "PickImageCallBack_Base64", picked ? Convert.ToBase64String(File.ReadAllBytes(path)) : string.Empty);
    }

    /// <summary>The album keeps a copy of the photo; answers SavePhotoCallBack with its name.</summary>
    public static void SavePhoto(MonoBehaviour receiver, string dir, string name)
    {
        Debug.Log("[Phone] album saves " + dir + name);
        Answer(receiver, "SavePhotoCallBack", name);
    }

    /// <summary>The uploader: progress "name|total|sent" to UploadedProgressChangedCallback, then the name to UpLoadCompleteCallBack.</summary>
    public static void UpLoad(MonoBehaviour receiver, string dir, string name)
    {
        string uploaded = Path.Combine(Application.persistentDataPath, "upload");
        Directory.CreateDirectory(uploaded);
        File.Copy(dir + name, Path.Combine(uploaded, name), true);
        long length = new FileInfo(dir + name).Length;
        Answer(receiver, "UploadedProgressChangedCallback", name + "|" + length + "|" + length);
        Answer(receiver, "UpLoadCompleteCallBack", name);
    }

    /// <summary>The chat SDK: 0 init, 1 register, 2 login answer {"funid":n,"data":...} to ReceiveChatCallBack, login
    /// followed by the messages waiting for the player; 4 sends a message (its JSON), delivered back; anything else is logged.</summary>
    public static void CallChat(MonoBehaviour receiver, int funId, string args)
    {
        Debug.Log("[Phone] chat " + funId + " " + args);
        if (funId <= 2)
        {
            string data = funId == 1 ? "chat" + args : args;
            Answer(receiver, "ReceiveChatCallBack", "{\"funid\":" + funId + ",\"data\":\"" + data + "\"}");
        }
        string path = Environment.GetEnvironmentVariable(ChatMessagesSetting);
        if (funId == 2 && !string.IsNullOrEmpty(path) && File.Exists(path))
        {
            foreach (string line in File.ReadAllLines(path))
            {
                if (line.Trim() != string.Empty)
                {
                    Answer(receiver, "ReceiveChatCallBack", "{\"funid\":4,\"data\":" + line + "}");
                }
            }
        }
        if (funId == 4)
        {
            Answer(receiver, "ReceiveChatCallBack", "{\"funid\":4,\"data\":" + args + "}");
        }
    }

    private static void Answer(MonoBehaviour receiver, string method, string value)
    {
        receiver.StartCoroutine(AtNextFrame(receiver, method, value));
    }

    private static IEnumerator AtNextFrame(MonoBehaviour receiver, string method, string value)
    {
        yield return null;
        Engine.Call(receiver, method, value);
    }
}
