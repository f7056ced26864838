/*
 * Tracks one-shot and once-per-day events through PlayerPrefs string entries. SingleEvent counts
 * as seen once its key holds the stored id. SingleEventPerDay stores the date of its last use and
 * opens again after that.
 */
using System;
using UnityEngine;

public class SingleEvent
{
    private string name;
    private string id;

    public SingleEvent(string name, string id)
    {
        this.name = name;
        this.id = id;
    }

    public bool firstTime
    {
        get
        {
            // In the first session the event is marked consumed at once and reported as not new,
            // so it never fires then.
            if (GameSettings.NUMBER_OF_SESSIONS <= 1)
            {
                Consume();
                return false;
            }

            return (PlayerPrefs.GetString(name) != id);
        }
    }

    public void Consume()
    {
        PlayerPrefs.SetString(name, id);
    }
}

public class SingleEventPerDay
{
    private string name;

    public SingleEventPerDay(string name)
    {
        this.name = name;
    }

    private DateTime lastTime
    {
        get
        {
            // Fallback when nothing is stored yet: a fixed past date, which makes Available true.
            DateTime date = new DateTime(1981, 12, 24, 1, 2, 3);

            string tt = PlayerPrefs.GetString("ltSEPD" + name, date.ToBinary().ToString());

            DateTime time = DateTime.FromBinary(System.Convert.ToInt64(tt));

            return time;
        }
    }

    public bool Available
    {
        get
        {
            // Consume stores midnight of today, so this becomes true at midnight, the next day, not
            // 24 hours after use.
            if ((DateTime.Now - lastTime).TotalHours >= 24.0)
                return true;
            return false;
        }
    }

    public void Consume()
    {
        PlayerPrefs.SetString("ltSEPD" + name, DateTime.Today.ToBinary().ToString());
    }
}
