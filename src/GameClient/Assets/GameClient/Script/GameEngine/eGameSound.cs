// 音效表 id (另见 GameDefine.SOUNDBUTTONID 等)
public enum eGameSound
{
    eGameSound_eatHuman = 1,
    eGameSound_beEat = 4,
    AE_INROOM = 6,
    eGameSound_eatScoreDown = 7
}
