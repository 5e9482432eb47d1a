/*
 * Stand-in for the share-sheet plugin, which can't run here: Share prints the subject, the text
 * and the files that the phone's share sheet would get.
 */
using System.Collections.Generic;
using UnityEngine;

public class NativeShare
{
    string subject = "";
    string text = "";
    readonly List<string> files = new List<string>();

    public NativeShare AddFile(string filePath)
    {
        files.Add(filePath);
        return this;
    }

    public NativeShare SetSubject(string subject)
    {
        this.subject = subject;
        return this;
    }

    public NativeShare SetText(string text)
    {
        this.text = text;
        return this;
    }

    public void Share()
    {
        Debug.Log("share sheet: subject \"" + subject + "\", text \"" + text + "\", files " + string.Join(", ", files));
    }
}
