/*
 * Holds the open files and the current selection, and announces each change through events that
 * the panel, labels and menu items follow. Here == and List.Contains compare FileInfo references,
 * so two objects for one path are separate entries. The mutators skip any request they cannot
 * apply and raise no event for it.
 */
using System;
using System.Collections.Generic;
using System.IO;

public class TextEditor
{
    private FileInfo selectedFileInfo;
    private List<FileInfo> fileInfos;
    public FileInfo SelectedFileInfo { get { return selectedFileInfo; } }
    public List<FileInfo> FileInfos { get { return fileInfos; } }
    public event Action<FileInfo> FileInfoAdded;
    public event Action<FileInfo> FileInfoRemoved;
    public event Action<FileInfo> FileInfoSelected;
    public event Action<FileInfo, FileInfo> FileInfoReplaced;
    public TextEditor()
    {
        this.selectedFileInfo = null;
        this.fileInfos = new List<FileInfo>();
    }
    public void AddFileInfo(FileInfo fileInfo)
    {
        if (fileInfo != null && !fileInfos.Contains(fileInfo))
        {
            fileInfos.Add(fileInfo);
            if (FileInfoAdded != null)
            {
                FileInfoAdded(fileInfo);
            }
        }
    }
    public void RemoveFileInfo(FileInfo fileInfo)
    {
        if (fileInfo != null && fileInfos.Contains(fileInfo))
        {
            fileInfos.Remove(fileInfo);
            if (FileInfoRemoved != null)
            {
                FileInfoRemoved(fileInfo);
            }
        }
    }
    public void SelectFileInfo(FileInfo fileInfo)
    {
        // Null is accepted and clears the selection; the event fires even when the same file is
        // selected again.
        if (fileInfo == null || fileInfos.Contains(fileInfo))
        {
            selectedFileInfo = fileInfo;
            if (FileInfoSelected != null)
            {
                FileInfoSelected(fileInfo);
            }
        }
    }
    public void ReplaceFileInfo(FileInfo oldFileInfo, FileInfo fileInfo)
    {
        if (fileInfo != null && fileInfos.Contains(oldFileInfo) && !fileInfos.Contains(fileInfo))
        {
            int index = fileInfos.IndexOf(oldFileInfo);
            fileInfos[index] = fileInfo;
            if (FileInfoReplaced != null)
            {
                FileInfoReplaced(oldFileInfo, fileInfo);
            }
            // Reselection comes after FileInfoReplaced so each label has already moved its
            // FilePage to the new FileInfo; otherwise TextEditorPanel.FindFilePage would return
            // null and the panel would lose its selected page.
            if (oldFileInfo == selectedFileInfo)
            {
                SelectFileInfo(fileInfo);
            }
        }
    }
}
