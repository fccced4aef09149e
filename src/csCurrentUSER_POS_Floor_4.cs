/*
 * Holds a monster position together with a key built from a prefix and the player's tile
 * coordinates.
 */
using UnityEngine;

public class csCurrentUSER_POS_Floor_4
{

    public int mMonsterX;
    public int mMonsterY;
    public string mCurrentKey = string.Empty;


    public static csCurrentUSER_POS_Floor_4 CretaePOS_Data(string _key ,int _playerPosX , int _playerPosY,int _monsterPosX, int _monsterPosY)
    {
        csCurrentUSER_POS_Floor_4 data = new csCurrentUSER_POS_Floor_4();

        // For example, key "A" with player 3,7 gives "A_3_7". The monster position is stored as
        // given and is not part of the key.
        data.mCurrentKey = _key + "_" + _playerPosX.ToString() + "_" + _playerPosY.ToString();
        data.mMonsterX = _monsterPosX;
        data.mMonsterY = _monsterPosY;

        return data;
    }
}
