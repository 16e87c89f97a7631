public enum Monster_States_Gargoyle
{
		Idle, //==========0 대기
		Walking, //=======1 걷기
		Chasing, //=======2 적에게 추격
		Attack, //=========3 공격
		Ignore, //=========4 몬스터는 주인공을 무시하고 죽는다. (집단 학살로 인하여)
		Death, //=========5 죽었다.
		Paralysis, //=======6 마비된 상태 => damage를 2/1로 준다.
		Legs_to_Air, //=======7 다리로 날아 오른다.
		Flying_Target, //=======8 날아서 적에게 접근한다.
		Flying_Attack, //=========9 날아서 적을 공격한다.
		Flying_Radom, //=========10 목표 지점으로 날아간다.
		Flying_Landing, //===11 지면에 착지한다.
		Legs_to_Landing, //==12 다리로 착지한다.
		Eat_Chasing,
		Eating
}
