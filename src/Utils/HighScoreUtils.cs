/*
 * Keeps a three-slot table of fastest times in the app's isolated storage settings, under the keys
 * first, second and third, sorted by ascending Time. saveScore reads the slots, pads a partial
 * table with 9999-second placeholders, moves the new entry into place and rewrites the keys.
 * isHighest tells whether a time would enter the table, getPosition formats one slot and reset
 * clears all three.
 */
using System;
using System.IO.IsolatedStorage;
using System.Collections.Generic;

namespace BuscaMinas{
    /// <summary>
    /// Permite gestionar las puntuaciones maximas del "TOP 3"
    /// </summary>
    public class HighScoreUtils{
        /// <summary>
        /// Borra las puntuaciones de la aplicación
        /// </summary>
        public static void reset(){
            // Save persists the removals; saveScore also relies on this clearing so that its later
            // Add calls don't meet existing keys.
            IsolatedStorageSettings.ApplicationSettings.Remove("first");
            IsolatedStorageSettings.ApplicationSettings.Remove("second");
            IsolatedStorageSettings.ApplicationSettings.Remove("third");
            IsolatedStorageSettings.ApplicationSettings.Save();
        }

        /// <param name="id"></param>
        /// <returns>Nombre + Puntuación</returns>
        public static String getPosition(int id){
            // TryGetValue leaves score null for a missing key, which gives an empty caption; an id
            // outside 1 to 3 gets a blank Score, so 4 yields "4º  - 0 sg".
            String caption = id + "º ";
            Score score;
            switch (id){
                case 1:
                    IsolatedStorageSettings.ApplicationSettings.TryGetValue("first", out score);
                    break;
                case 2:
                    IsolatedStorageSettings.ApplicationSettings.TryGetValue("second", out score);
                    break;
                case 3:
                    IsolatedStorageSettings.ApplicationSettings.TryGetValue("third", out score);
                    break;
                default:
                    score = new Score();
                    break;
            }
        
            if(score == null){ 
                caption = "";
            }else{
                caption = caption + score.Name + " - " + score.Time + " sg";
            }
            return caption;
        }

        /// <summary>
        /// Guarda la puntuación pasada por parámetro, si es una de las máximas
        /// </summary>
        /// <param name="name"></param>
        /// <param name="score"></param>
        public static void saveScore(String name, int score){
            Score first;
            IsolatedStorageSettings.ApplicationSettings.TryGetValue("first", out first);
            Score second;
            IsolatedStorageSettings.ApplicationSettings.TryGetValue("second", out second);
            Score third;
            IsolatedStorageSettings.ApplicationSettings.TryGetValue("third", out third);

            Boolean isNew = false;

            List<Score> scores = new List<Score>();

            // Slots are read only in order from first, so a stored second is ignored while first
            // is absent.
            if (first != null){
                scores.Add(first);
                if (second != null){
                    scores.Add(second);
                    if (third != null){
                        scores.Add(third);
                    }
                }
            }

            // An empty table stores the new entry as first directly, and the loop below has
            // nothing to scan.
            if (scores.Count == 0){
                first = new Score();
                first.Name = name;
                first.Time = score;
                isNew = true;
            }else if (scores.Count == 1){
                // The 9999 placeholder is a time that almost any score beats; it is stored only if
                // the loop replaces it with a real entry.
                second = new Score();
                second.Time = 9999;
                scores.Add(second);
            }else if (scores.Count == 2){
                third = new Score();
                third.Time = 9999;
                scores.Add(third);
            }

            Score copy = new Score();
            Score copy2 = new Score();

            copy2.Name = name;
            copy2.Time = score;

            // Each slot slower than the carried entry takes that entry and hands back its old
            // contents. Example: with 50 and a 9999 placeholder, a new 30 makes slot 0 hold 30 and
            // carry 50, then slot 1 holds 50 and the placeholder drops off. The strict > keeps an
            // earlier equal time ahead.
            for (int i = 0; i < scores.Count; i++){
                if (scores[i].Time > copy2.Time){
                    copy.Name = scores[i].Name;
                    copy.Time = scores[i].Time;

                    scores[i].Name = copy2.Name;
                    scores[i].Time = copy2.Time;

                    copy2.Name = copy.Name;
                    copy2.Time = copy.Time;
                    isNew = true;
                }
            }
            scores.Clear();

            // The list held the same objects as first, second and third, so those variables
            // already hold the new order; reset runs first because Add fails on a key that is
            // already present.
            if (isNew){
                reset();
                IsolatedStorageSettings.ApplicationSettings.Add("first", first);
                if (second != null){
                    IsolatedStorageSettings.ApplicationSettings.Add("second", second);
                }
                if (third != null){
                    IsolatedStorageSettings.ApplicationSettings.Add("third", third);
                }
                IsolatedStorageSettings.ApplicationSettings.Save();
            }
        }

        /// <summary>
        /// Determina si la puntuación es la mejor del jugador
        /// </summary>
        /// <param name="score"></param>
        /// <returns></returns>
        public static Boolean isHighest(int score){
            Score first;
            IsolatedStorageSettings.ApplicationSettings.TryGetValue("first", out first);

            Score second;
            IsolatedStorageSettings.ApplicationSettings.TryGetValue("second", out second);
            
            Score third;
            IsolatedStorageSettings.ApplicationSettings.TryGetValue("third", out third);

            // Returns false only when all three slots exist and none of them is slower than score.
            // Example: a table of 20, 30, 40 gives false for 40 and true for 39.
            if (first != null){
                if (first.Time <= score){
                    if (second != null){
                        if (second.Time <= score){
                            if (third != null){
                                if (third.Time <= score){
                                    return false;
                                }
                            }
                        }
                    }
                }
            }
            return true;
        }
    }
}
