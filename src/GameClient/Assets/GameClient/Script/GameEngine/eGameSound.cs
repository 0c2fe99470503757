// 音效表 id (另见 GameDefine.SOUNDBUTTONID 等)
public enum eGameSound
{
    AE_INROOM = 1,
    eGameSound_eatHuman = 4,
    eGameSound_beEat = 5,
    eGameSound_eatScoreDown = 6
}
