/*
 * Serializable data records for achievements, colours, Transform pairs, flags, ownership and paint
 * patterns, alongside callback delegate signatures and two constant tables. None of these types
 * has methods; they only carry values. The structs are value types, so copying one into a
 * variable, or reading one out of a List, yields a copy, and edits to that copy are not written
 * back. Reference-typed fields inside them, such as strings, Transforms, Materials and arrays, are
 * still shared between copies. The constants are compile-time values, so code that uses them
 * embeds the literal and must be rebuilt if one changes.
 */
using UnityEngine;

/// <summary>
/// Unity serializes the public fields of a [System.Serializable] struct, so all three fields appear
/// in the inspector and in JsonUtility output; a default instance has a null name, progress 0 and
/// unlocked false.
/// </summary>
[System.Serializable]
public struct Achievement
{
    /// <summary>
    /// The name is the only identifying field here, and the struct does not require it to be unique
    /// or non-null.
    /// </summary>
    public string name;
    /// <summary>
    /// No range is enforced on progress; any int, including a negative one, is accepted.
    /// </summary>
    public int progress;
    public bool unlocked;
}

/// <summary>
/// Invoking a BoolCallback variable that holds null throws a NullReferenceException, so invoke it
/// with ?.Invoke when it may be unset.
/// </summary>
public delegate void BoolCallback(bool success);

/// <summary>
/// Same shape as BoolCallback but for a double; the delegate itself applies no rounding or
/// validation.
/// </summary>
public delegate void DoubleCallback(double response);

/// <summary>
/// Pairs a string with a UnityEngine.Color; default(ColourData) has a null name and Color
/// (0,0,0,0), which is fully transparent black.
/// </summary>
[System.Serializable]
public struct ColourData
{
    public string name;
    /// <summary>
    /// Color channels are floats, and nothing here clamps them to Unity's usual 0 to 1 range.
    /// </summary>
    public Color colour;
}

/// <summary>
/// Min and Max are Transform references rather than stored positions, so every copy of a Cube
/// points at the same scene objects and sees them move.
/// </summary>
[System.Serializable]
public struct Cube
{
    public Transform Min, Max;
    /// <summary>
    /// A plain float with no range enforced; a default Cube has 0 here and both Transforms null.
    /// </summary>
    public float _distributionRatio;
}

/// <summary>
/// Holds three distinct byte keys, 0, 1 and 2; a static class cannot be instantiated, so they are
/// read as EncryptionDataParameters.Mode and so on.
/// </summary>
public static class EncryptionDataParameters
{
    public const byte Mode = 0;

    public const byte Secret1 = 1;

    public const byte Secret2 = 2;
}

/// <summary>
/// A default Flag has a null Name and Position (0,0,0).
/// </summary>
[System.Serializable]
public struct Flag
{
    public string Name;
    public Vector3 Position;
}

/// <summary>
/// Google's achievement & leaderboard constants 
/// </summary>
public static class GoogleConstSave
{
    /// <summary>
    /// Level achievements run from level_10 to level_200 in steps of 10, twenty in all, but they
    /// are scattered through the list rather than ordered.
    /// </summary>
    public const string achievement_level_120 = "your_achievement_level_120_id";
    public const string achievement_a_job_in_italy = "your_achievement_a_job_in_italy_id";
    public const string achievement_kart_watch_this = "your_achievement_kart_watch_this_id";
    public const string achievement_aww_he_wants_to_go_offroad = "your_achievement_aww_he_wants_to_go_offroad_id";
    public const string achievement_who_left_this_here = "your_achievement_who_left_this_here_id";
    /// <summary>
    /// Leaderboard constants are mixed in among the achievements, and only the prefix tells the two
    /// kinds apart; every value has the form your_ followed by the constant's own name and then
    /// _id. For example, achievement_level_120 maps to your_achievement_level_120_id.
    /// </summary>
    public const string leaderboard_stars_collected_in_1_game__multiplayer = "your_leaderboard_stars_collected_in_1_game__multiplayer_id";
    public const string achievement_pocket_money = "your_achievement_pocket_money_id";
    public const string achievement_penny_pincher = "your_achievement_penny_pincher_id";
    public const string achievement_braaaaaiiiinnnnnss = "your_achievement_braaaaaiiiinnnnnss_id";
    public const string achievement_i_like_this = "your_achievement_i_like_this_id";
    public const string achievement_showoff = "your_achievement_showoff_id";
    public const string leaderboard_stunt_mode = "your_leaderboard_stunt_mode_id";
    public const string achievement_cant_touch_this = "your_achievement_cant_touch_this_id";
    public const string achievement_its_not_the_size_that_counts = "your_achievement_its_not_the_size_that_counts_id";
    public const string achievement_zombie_tamer = "your_achievement_zombie_tamer_id";
    public const string achievement_do_a_barrel_roll = "your_achievement_do_a_barrel_roll_id";
    public const string achievement_level_30 = "your_achievement_level_30_id";
    public const string achievement_pizza_delivery = "your_achievement_pizza_delivery_id";
    public const string achievement_are_you_guys_even_trying = "your_achievement_are_you_guys_even_trying_id";
    public const string achievement_level_130 = "your_achievement_level_130_id";
    public const string achievement_scrooge = "your_achievement_scrooge_id";
    public const string achievement_on_my_first_whistle = "your_achievement_on_my_first_whistle_id";
    public const string achievement_priority_mail = "your_achievement_priority_mail_id";
    public const string achievement_allamerican_muscle = "your_achievement_allamerican_muscle_id";
    public const string achievement_ground_control = "your_achievement_ground_control_id";
    public const string achievement_look_ma_no_hands = "your_achievement_look_ma_no_hands_id";
    public const string achievement_winning_in_luxury = "your_achievement_winning_in_luxury_id";
    public const string achievement_i_like_flags = "your_achievement_i_like_flags_id";
    public const string achievement_on_my_second_whistle = "your_achievement_on_my_second_whistle_id";
    public const string achievement_getting_dizzy_now = "your_achievement_getting_dizzy_now_id";
    public const string achievement_this_isnt_a_football_game = "your_achievement_this_isnt_a_football_game_id";
    public const string achievement_panzer_vor = "your_achievement_panzer_vor_id";
    public const string leaderboard_points_collected_in_4_attempts_in_pinball = "your_leaderboard_points_collected_in_4_attempts_in_pinball_id";
    public const string achievement_chilled = "your_achievement_chilled_id";
    public const string achievement_clarkson_style = "your_achievement_clarkson_style_id";
    public const string achievement_this_one_is_mine = "your_achievement_this_one_is_mine_id";
    public const string achievement_groovy_baby = "your_achievement_groovy_baby_id";
    public const string achievement_level_140 = "your_achievement_level_140_id";
    public const string achievement_bomb_on_the_bus = "your_achievement_bomb_on_the_bus_id";
    public const string leaderboard_flags_collected_in_a_round = "your_leaderboard_flags_collected_in_a_round_id";
    public const string achievement_zombie_school_graduate = "your_achievement_zombie_school_graduate_id";
    public const string achievement_found_a_wrench = "your_achievement_found_a_wrench_id";
    public const string achievement_bullseye = "your_achievement_bullseye_id";
    public const string achievement_getting_a_bit_clich_now = "your_achievement_getting_a_bit_clich_now_id";
    public const string achievement_on_her_majestys_secret_service = "your_achievement_on_her_majestys_secret_service_id";
    public const string achievement_cars_are_friends_not_food = "your_achievement_cars_are_friends_not_food_id";
    public const string achievement_level_50 = "your_achievement_level_50_id";
    public const string achievement_whats_a_road = "your_achievement_whats_a_road_id";
    public const string achievement_two_games_in_one = "your_achievement_two_games_in_one_id";
    public const string achievement_level_150 = "your_achievement_level_150_id";
    public const string achievement_a_drive_in_the_park = "your_achievement_a_drive_in_the_park_id";
    public const string achievement_i_believe_i_can_fly = "your_achievement_i_believe_i_can_fly_id";
    public const string achievement_taking_out_the_trash = "your_achievement_taking_out_the_trash_id";
    public const string achievement_is_it_a_bird = "your_achievement_is_it_a_bird_id";
    public const string achievement_emergency_response = "your_achievement_emergency_response_id";
    public const string leaderboard_bowling_mode__beta = "your_leaderboard_bowling_mode__beta_id";
    public const string achievement_the_flag_conqueror = "your_achievement_the_flag_conqueror_id";
    public const string leaderboard_most_wins_as_a_zombie__multiplayer = "your_leaderboard_most_wins_as_a_zombie__multiplayer_id";
    public const string achievement_pretty_fly_for_a_stunt_guy = "your_achievement_pretty_fly_for_a_stunt_guy_id";
    public const string achievement_i_could_race_all_day = "your_achievement_i_could_race_all_day_id";
    public const string achievement_level_60 = "your_achievement_level_60_id";
    public const string leaderboard_military_mayhem = "your_leaderboard_military_mayhem_id";
    public const string achievement_level_160 = "your_achievement_level_160_id";
    public const string achievement_the_flag_emperor = "your_achievement_the_flag_emperor_id";
    public const string achievement_thanks_for_all_the_fish = "your_achievement_thanks_for_all_the_fish_id";
    public const string achievement_the_power_of_64bit = "your_achievement_the_power_of_64bit_id";
    public const string achievement_there_we_go = "your_achievement_there_we_go_id";
    public const string leaderboard_race_mode_endurance__most_laps_in_1_game = "your_leaderboard_race_mode_endurance__most_laps_in_1_game_id";
    public const string achievement_flag_hoarder = "your_achievement_flag_hoarder_id";
    public const string achievement_work_horse = "your_achievement_work_horse_id";
    public const string achievement_art_of_the_zombie = "your_achievement_art_of_the_zombie_id";
    public const string achievement_level_200 = "your_achievement_level_200_id";
    public const string achievement_cool_runnings = "your_achievement_cool_runnings_id";
    public const string achievement_top_of_the_podium = "your_achievement_top_of_the_podium_id";
    public const string leaderboard_most_stars_collected_in_60_seconds = "your_leaderboard_most_stars_collected_in_60_seconds_id";
    public const string achievement_level_70 = "your_achievement_level_70_id";
    public const string achievement_check_out_the_rich_kid = "your_achievement_check_out_the_rich_kid_id";
    public const string achievement_the_boys_are_back_in_town = "your_achievement_the_boys_are_back_in_town_id";
    public const string achievement_level_170 = "your_achievement_level_170_id";
    public const string achievement_on_home_turf = "your_achievement_on_home_turf_id";
    public const string achievement_needs_more_flames = "your_achievement_needs_more_flames_id";
    public const string achievement_which_way_is_london = "your_achievement_which_way_is_london_id";
    public const string achievement_welcome_to_stunt_car_racing = "your_achievement_welcome_to_stunt_car_racing_id";
    public const string achievement_splitting_the_arrow = "your_achievement_splitting_the_arrow_id";
    public const string achievement_didnt_need_them_anyway = "your_achievement_didnt_need_them_anyway_id";
    public const string achievement_bank_job_newbie = "your_achievement_bank_job_newbie_id";
    public const string achievement_clutch_finish = "your_achievement_clutch_finish_id";
    public const string achievement_level_80 = "your_achievement_level_80_id";
    public const string achievement_level_180 = "your_achievement_level_180_id";
    public const string achievement_im_just_a_teenage_dirtbike_baby = "your_achievement_im_just_a_teenage_dirtbike_baby_id";
    public const string achievement_level_100 = "your_achievement_level_100_id";
    public const string achievement_take_off = "your_achievement_take_off_id";
    public const string achievement_keep_it_steady = "your_achievement_keep_it_steady_id";
    public const string achievement_under_the_sea = "your_achievement_under_the_sea_id";
    public const string achievement_just_the_way_i_like_it = "your_achievement_just_the_way_i_like_it_id";
    public const string achievement_ohh_look_at_him = "your_achievement_ohh_look_at_him_id";
    public const string achievement_powaaaaaaaaaah = "your_achievement_powaaaaaaaaaah_id";
    public const string achievement_level_40 = "your_achievement_level_40_id";
    public const string leaderboard_flags_collected_in_1_game__multiplayer = "your_leaderboard_flags_collected_in_1_game__multiplayer_id";
    public const string achievement_shaken_not_stirred = "your_achievement_shaken_not_stirred_id";
    public const string achievement_in_the_navy = "your_achievement_in_the_navy_id";
    public const string achievement_not_gone_according_to_plan = "your_achievement_not_gone_according_to_plan_id";
    public const string achievement_wheres_the_fire = "your_achievement_wheres_the_fire_id";
    public const string achievement_level_90 = "your_achievement_level_90_id";
    public const string achievement_i_can_race_all_night = "your_achievement_i_can_race_all_night_id";
    public const string achievement_level_10 = "your_achievement_level_10_id";
    public const string achievement_level_190 = "your_achievement_level_190_id";
    public const string achievement_old_mcdonald = "your_achievement_old_mcdonald_id";
    public const string achievement_wheres_my_rider = "your_achievement_wheres_my_rider_id";
    public const string achievement_level_110 = "your_achievement_level_110_id";
    public const string achievement_youve_got_green_on_you = "your_achievement_youve_got_green_on_you_id";
    public const string achievement_head_on = "your_achievement_head_on_id";
    public const string achievement_its_not_that_small = "your_achievement_its_not_that_small_id";
    public const string achievement_how_did_they_miss_this = "your_achievement_how_did_they_miss_this_id";
    public const string achievement_all_the_flags_belong_to_me = "your_achievement_all_the_flags_belong_to_me_id";
    public const string achievement_well_i_guess_its_free = "your_achievement_well_i_guess_its_free_id";
    public const string achievement_port_pilot = "your_achievement_port_pilot_id";
    public const string achievement_gonna_need_a_bigger_vault = "your_achievement_gonna_need_a_bigger_vault_id";
    public const string achievement_special_delivery = "your_achievement_special_delivery_id";
    public const string achievement_zombie_training_wheels = "your_achievement_zombie_training_wheels_id";
    public const string leaderboard_zombie_survivor_win_rate__multiplayer = "your_leaderboard_zombie_survivor_win_rate__multiplayer_id";
    public const string achievement_time_to_buy_an_island = "your_achievement_time_to_buy_an_island_id";
    public const string achievement_level_20 = "your_achievement_level_20_id";
    /// <summary>
    /// Because each value embeds its constant's distinct name, no two constants in this class share
    /// a value.
    /// </summary>
    public const string achievement_copy_blue_leader = "your_achievement_copy_blue_leader_id";
}

/// <summary>
/// Arrays are reference types, so the callee receives the same array the caller passed, and any
/// element it changes is visible to the caller; the argument may also be null or empty.
/// </summary>
public delegate void IntegerArrayCallback(int[] response);

/// <summary>
/// A default Owned has a null name and bought false.
/// </summary>
[System.Serializable]
public struct Owned
{
    public string name;
    public bool bought;
}

/// <summary>
/// Links a named Material to a price and an array of Vehicles; none of these fields is checked by
/// the struct.
/// </summary>
[System.Serializable]
public struct PatternData
{
    public string name;
    /// <summary>
    /// Material is a Unity asset reference, so copies of PatternData share it, and changing its
    /// properties affects every copy.
    /// </summary>
    public Material pattern;
    /// <summary>
    /// Price is a plain int with no lower bound here, so 0 or a negative value is accepted.
    /// </summary>
    public int price;
    /// <summary>
    /// A default PatternData leaves this array null rather than empty, and nothing prevents
    /// repeated entries.
    /// </summary>
    public Vehicles[] applicableVehicles;
}
