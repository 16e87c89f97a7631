/*
 * Declares the state sets for the player character, the pet wolf and each monster type. Every
 * Monster_States enum that has a Running member numbers its shared prefix the same: Idle 0,
 * Walking 1, Chasing 2, Running 3, Attack 4, Death 5. Only the extra attack states differ.
 */
using UnityEngine;

	/// <summary>
	/// Values are explicit, so inserting a member here does not renumber the others.
	/// </summary>
	public enum CharacterState
	{	
		Idle = 0,
		Walking = 1,
		Trotting = 2,
		Running = 3,
		Jumping = 4,	
		Guarding = 5,		
		Death = 6,
		Attack = 7,
		Eating = 8,
		howl = 9	
	}

	/// <summary>
	/// Attack is 5 here but 7 in CharacterState, so states of different enums cannot be compared as
	/// integers.
	/// </summary>
	public enum PET_WOLF
	{
		Idle = 0,
		Walking = 1,
		Chasing_Target = 2,
		Chasing_Player = 3,
		Running = 4,
		Attack = 5,
		Attack_Idle = 6,
		Death = 7
	}

	public enum Monster_States_Cyclop
	{
		Idle = 0,
		Walking = 1,
		Chasing = 2,
		Running = 3,
		Attack = 4,	
		Death = 5,		
		Stomp_Attack_Ready = 6,
		Stomp_Attack = 7
	}	


	public enum Monster_States_Golem_Pieces
	{
		Idle = 0,
		IntoGolem = 1,
		IntoPices = 2
	};

	public enum Monster_States_Golem_Controller
	{
		Create_Golem_Pieces = 0,
		Create_Golem = 1,
		Destroy_Golem = 2,
		Wait = 3
	};


	/// <summary>
	/// From here on, members after Idle count up by one implicitly, so Flying_Attack is 9.
	/// Inserting a member mid-list shifts every later value and changes any state stored as an
	/// integer.
	/// </summary>
	public enum Monster_States_Wyvern
	{
		Idle = 0,
		Walking,
		Chasing,
		Running,
		Attack,
		Death,
		Legs_to_Air,
		Legs_to_Landing,
		Flying_Target,
		Flying_Attack
	}
	
	public enum Monster_States_Troll
	{
		Idle = 0,
		Walking,
		Chasing,
		Running,
		Attack,
		Death,
		Stomp_Attack_Ready,
		Stomp_Attack
	}
	
	/// <summary>
	/// With no Running member, Attack is 3 and Death 4 here, unlike the other monster enums, where
	/// they are 4 and 5.
	/// </summary>
	public enum Monster_States_Werewolf
	{
		Idle = 0,
		Walking,
		Chasing,
		Attack,
		Death,
		Straight_Attack,
		Jump_Attack_Start,
		Jump_Attack,
		Jump_Attack_End,
		Protection
	}	
	
	public enum Monster_States_Vampire
	{
		Idle = 0,
		Walking,
		Chasing,
		Running,
		Attack,
		Death,
		Running_Attack_Ready,
		Running_Attack,
		Stomp_Attack_Ready,
		Stomp_Attack
	}	
	
	public enum Monster_States_Mummy
	{
		Idle = 0,
		Walking,
		Chasing,
		Running,
		Attack,
		Death
	}	
	
	public enum Monster_States
	{
		Idle = 0,
		Walking,
		Chasing,
		Running,
		Attack,
		Death,
		Jump_to_Water,
		Water_Get_Out
	}	
	
	public enum Monster_States_Tree_Ent
	{
		Idle = 0,
		Walking,
		Chasing,
		Running,
		Attack,
		Death,
		Stomp_Attack_Ready,
		Stomp_Attack		
	}	

	public enum Monster_States_Ogre
	{
		Idle = 0,
		Walking,
		Chasing,
		Running,
		Attack,
		Death,
		Running_Attack_Ready,
		Running_Attack,
		Stomp_Attack_Ready,
		Stomp_Attack
	}
	
	public enum Monster_States_Chimera
	{
		Idle = 0,
		Walking,
		Chasing,
		Running,
		Attack,
		Death,
		Stomp_Attack
	}

	public enum Monster_States_Skeleton
	{
		Idle = 0,
		Walking,
		Chasing,
		Running,
		Attack,
		Death,
		Stomp_Attack_Ready,
		Stomp_Attack
	}

	public enum Monster_States_Golem
	{
		Idle = 0,
		Walking,
		Chasing,
		Running,
		Attack,
		Death,
		Running_Attack_Ready,
		Running_Attack,
		Stomp_Attack_Ready,
		Stomp_Attack
	}

	public enum Monster_States_Dragonide
	{
		Idle = 0,
		Walking,
		Chasing,
		Running,
		Attack,
		Death,
		Straight_Attack
	}	

	public enum Monster_States_Barghest
	{
		Idle = 0,
		Walking,
		Chasing,
		Running,
		Attack,
		Death,
		Jump_Attack,
		Jump_Attack_End
	}	

	public enum Monster_States_Cerberus
	{
		Idle = 0,
		Walking,
		Chasing,
		Running,
		Attack,
		Death,
		Flame,
		End_Flame,
		Jump_Attack,
		Jump_Attack_End,
		Running_Attack_Ready,
		Running_Attack
	}	

	public enum Monster_States_Demon
	{
		Idle = 0,
		Walking,
		Chasing,
		Running,
		Attack,
		Death,
		Flame,
		End_Flame,
		Jump_Attack,
		Jump_Attack_End,
		Running_Attack_Ready,
		Running_Attack,
		/// <summary>
		/// Fireball is 12, the largest value in any of these enums.
		/// </summary>
		Fireball
	}	

	public enum Monster_States_Evil_Watcher
	{
		Idle = 0,
		Walking,
		Chasing,
		Running,
		Attack,
		Death
	}	
