/*
 * Holds a Facebook user's fields read from a parsed graph reply. Create copies id, first_name,
 * last_name and the nested picture URL into a new instance.
 */
using System;
using System.Collections;
using UnityEngine;

public class FacebookRegistration
{
    public FacebookRegistration()
    {
    }

    public long Id;
    public string FirstName;
    public string LastName;
    public string PictureUrl;

    /// <summary>
    /// Returns null for a null table. It also returns null when a required key is absent or id does
    /// not parse as a long, since the resulting exception is caught and logged.
    /// </summary>
    public static FacebookRegistration Create(Hashtable table)
    {
        if (table == null)
            return null;

        try
        {
            FacebookRegistration reg = new FacebookRegistration
            {
                Id = long.Parse(table["id"].ToString()),
                FirstName = table["first_name"].ToString(),
                LastName = table["last_name"].ToString(),
                PictureUrl = GetPictureUrl(table)
            };

            return reg;
        }
        catch (Exception exc)
        {
            Debug.Log(exc);
            return null;
        }
    }

    static string GetPictureUrl(Hashtable table)
    {
        // Walks picture, then data, then url. A missing level or a value that is not a table
        // yields an empty string rather than null.
        if (table.ContainsKey("picture"))
        {
            table = table["picture"] as Hashtable;
            if (table != null && table.ContainsKey("data"))
            {
                table = table["data"] as Hashtable;
                if (table != null && table.ContainsKey("url"))
                {
                    return table["url"].ToString();
                }
            }
        }

        return string.Empty;
    }
}
