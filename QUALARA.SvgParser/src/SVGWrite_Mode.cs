namespace QUALARA.SvgParser
{ internal enum SVGWrite_Mode {LR_TB = 1, RL_TB, TB_RL, LR, RL, TB} }
