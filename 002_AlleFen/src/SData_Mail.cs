using System;
using System.Collections.Generic;
using AlleFen;
using soldaNia.mProject.gameServer.protos;

/// <summary>
/// The mail box.
/// </summary>
public class SData_Mail
{
    public bool hasNewMail = false;
    public bool doDeleteAfterRead = false;
    private QHList<Sm_Mail_Pojo> mailList = new QHList<Sm_Mail_Pojo>();

    public void SetData(Sm_Mail data)
    {
        mailList = new QHList<Sm_Mail_Pojo>(data.mails);
        Notice();
    }

    public QHList<Sm_Mail_Pojo> GetMailListData()
    {
        return mailList;
    }

    public void RemoveData(Sm_Mail_Pojo data)
    {
        mailList.Remove(data);
    }

    /// <summary>
    /// The new-mail flag follows whether any mail is left.
    /// </summary>
    public void Notice()
    {
        hasNewMail = mailList.Count > 0;
    }
}
