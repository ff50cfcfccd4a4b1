/*
 * Wraps Unity's random range calls and reseeds the global generator with the next value of a
 * rising counter after each draw, so each draw after the first starts from a seed set by how many
 * draws came before it.
 */
using UnityEngine;

//Random随机的时候，需要使随机一致，自定义一个随机工具来随机

public class RandomTool
{
    private static int _seed = 1000;

    public static int Range(int min, int max)
    {
        int result = Random.Range(min, max);
        _seed++;
        // Wraps back to 1000 once the counter reaches int.MaxValue, before it can overflow.
        if (_seed >= int.MaxValue)
            _seed = 1000;
        Random.InitState(_seed);
        return result;
    }

    public static float Range(float min, float max)
    {
        float result = Random.Range(min, max);
        _seed++;
        if (_seed >= int.MaxValue)
            _seed = 1000;
        Random.InitState(_seed);
        return result;
    }
}
