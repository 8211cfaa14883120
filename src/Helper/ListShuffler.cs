using System.Collections.Generic;
using UnityEngine;

namespace GALDETRO.Helper{
public static class ListShuffler {
    /// <summary>
    /// Shuffles in place (Fisher-Yates) with UnityEngine.Random, so InitState makes it repeatable.
    /// </summary>
    public static void Shuffle<T>(IList<T> list){
        for (var i = list.Count - 1; i > 0; --i){
            var j = Random.Range(0, i + 1);
            var item = list[i];
            list[i] = list[j];
            list[j] = item;
        }
    }
}}
