/*
 * Keeps named cooldowns as millisecond start and end times read from
 * TimeUtils.currentMilliseconds. Adding a key that already exists resets its timer in place
 * instead of adding a second entry. A key with no cooldown counts as finished: isCoolDownOver
 * returns true and getProgress returns 1.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CoolDownManager {

    private Dictionary<string, CoolDown> mCoolDown;

    public CoolDownManager() {
        mCoolDown = new Dictionary<string, CoolDown>();
    }

    private CoolDown getCoolDown(string key) {
        CoolDown coolDown;
        if (mCoolDown.TryGetValue(key, out coolDown)) {
            return coolDown;
        }
        return null;
    }

    /// <summary>
    /// Starts from the current time; during is in milliseconds.
    /// </summary>
    public void addCoolDown(string key, long during, bool isSaveBack = false) {
        CoolDown coolDown = getCoolDown(key);
        if (coolDown != null) {
            coolDown.reset(during, isSaveBack);
            return;
        }
        coolDown = new CoolDown(key, during, isSaveBack);
        mCoolDown.Add(key, coolDown);
    }

    /// <summary>
    /// Same as the other overload, but the caller supplies the start time, so the end is start +
    /// during.
    /// </summary>
    public void addCoolDown(string key, long start, long during, bool isSaveBack = false) {
        CoolDown coolDown = getCoolDown(key);
        if (coolDown != null) {
            coolDown.reset(start, during, isSaveBack);
            return;
        }
        coolDown = new CoolDown(key, start, during, isSaveBack);
        mCoolDown.Add(key, coolDown);
    }

    public void removeCoolDown(string key) {
        // Removing a key makes it read as finished.
        mCoolDown.Remove(key);
    }

    public bool isCoolDownOver(string key) {
        CoolDown cd = getCoolDown(key);
        if (cd != null) {
            // The cooldown is finished once now reaches endTime; for example, start 1000 with
            // during 500 ends at 1500.
            return TimeUtils.currentMilliseconds() >= cd.endTime;
        }
        return true;
    }

    public float getProgress(string key) {
        CoolDown cd = getCoolDown(key);
        if (cd != null) {
            return cd.Progress;
        }
        return 1f;
    }

    public bool hasCoolDown(string key) {
        return getCoolDown(key) == null ? false : true;
    }

    public void clear() {
        mCoolDown.Clear();
    }

    private class CoolDown {
        public string Key { get; set; }
        public long startTime { get; set; }
        public long endTime { get; set; }
        public bool isSaveBack { get; set; }

        public float Progress {
            get {
                // Progress is elapsed time over total time and is not clamped. With start 1000,
                // end 1500 and now 1250 it is 0.5; at 2000 it is 2; before the start it is
                // negative. A zero or negative span returns 1 instead of dividing by zero.
                long cur = TimeUtils.currentMilliseconds();
                long g = cur - startTime;
                long s = endTime - startTime;
                if (s <= 0) {
                    return 1f;
                }
                return 1f * g / s * 1f;
            }
        }

        public CoolDown(string key, long stratTime, long during, bool isSave) {
            Key = key;
            reset(stratTime, during, isSave);
        }

        public CoolDown(string key, long during, bool isSave) {
            Key = key;
            reset(during, isSave);
        }

        public void reset(long start, long during, bool isSave) {
            startTime = start;
            endTime = start + during;
            isSaveBack = isSave;
        }

        public void reset(long during, bool isSave) {
            startTime = TimeUtils.currentMilliseconds();
            endTime = startTime + during;
            isSaveBack = isSave;
        }
    }
}
