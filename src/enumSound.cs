/*
 * Sound effect identifiers numbered from zero, BUTTON through EXPLOSION.
 */
using UnityEngine;

public enum enumSound
{
    BUTTON = 0,
    WALL,
    BRICK_GRAY,
    ITEM,
    SUPER,
    MISSILE,
    LIFE,
    GAMEOVER,
    NEXT,
    HIT,
    LAUNCH,
    COUNTDOWN,
    EXPLOSION,
}
