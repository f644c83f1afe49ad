// Stand-in for Mad Level Manager (namespace MadLevelManager): the level configuration, read from
// levels.txt beside the game (a level's name and type a line, split by a tab), the player's
// profile kept in PlayerPrefs, and a query that counts over the two.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

namespace MadLevelManager {

    public static class MadLevel {

        public enum Type { Level }

        /// <summary>The level that the profile calls save under.</summary>
        public static string currentLevelName;
    }

    public static class MadLevelProfile {

        public static void SetLevelBoolean(string levelName, string property, bool value) {
            PlayerPrefs.SetInt(levelName + "/" + property, value ? 1 : 0);
        }

        public static bool GetLevelBoolean(string levelName, string property) {
            return PlayerPrefs.GetInt(levelName + "/" + property) == 1;
        }

        public static void SetCompleted(string levelName, bool completed) {
            SetLevelBoolean(levelName, "completed", completed);
        }
    }

    public class MadLevelQuery {

        private MadLevel.Type type;
        private string[] properties = new string[0];

        public MadLevelQuery OfLevelType(MadLevel.Type type) {
            this.type = type;
            return this;
        }

        public MadLevelQuery SelectProperty(string[] properties) {
            this.properties = properties;
            return this;
        }

        /// <summary>How many of the selected properties the levels of the type have in all.</summary>
        public int CountProperties() {
            return Levels().Count() * properties.Length;
        }

        /// <summary>How many of those are set in the profile.</summary>
        public int CountEnabled() {
            return Levels().Sum(level => properties.Count(p => MadLevelProfile.GetLevelBoolean(level, p)));
        }

        private IEnumerable<string> Levels() {
            foreach (string line in File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "levels.txt"))) {
                string[] columns = line.Split('\t');
                if (columns.Length == 2 && columns[1] == type.ToString()) yield return columns[0];
            }
        }
    }
}
