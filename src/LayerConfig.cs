/*
 * Fixed Unity layer numbers for kinds of game objects; ShadowMapCreate builds its camera culling
 * mask from the teammate and enemy entries.
 */
using UnityEngine;

public class LayerConfig
{
    public static int LAYER_DEFAULT = 0;
    public static int LAYER_GROUND = 8;// 装饰物
    public static int LAYER_MAN     = 9;// 人
    public static int LAYER_WALL    = 10;// 墙
    public static int LAYER_TEAMMATE = 11;//师门
    public static int LAYER_ENEMY = 12;// 玩家、怪物
    public static int LAYER_SMALLBODY = 14;// 小体型人
    public static int LAYER_WALLPASS = 15;// 穿墙
}
