/*
 * Turns fixed localization term keys into static string properties, so game code can read
 * translated UI text as ScriptLocalization.name instead of passing raw key strings around. Every
 * property calls Get, and Get forwards all seven of its arguments unchanged to
 * LocalizationManager.GetTranslation. The class therefore keeps no state of its own and does one
 * lookup on every read. Each property passes the same fixed options, which equal Get's defaults:
 * right-to-left fixing on, no RTL line-length limit, RTL numbers ignored, no parameter
 * substitution, no parameter root and no language override. Nothing is cached, so a read made
 * after the active language changes returns text in the new language.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using I2.Loc; //add this to call localize feild

namespace I2.Loc {
/// <summary>
/// Declared static, so callers need no instance or scene object. It has no fields, and each
/// member's result depends only on the term string it passes and on whatever LocalizationManager
/// holds at the moment of the call.
/// </summary>
public static class  ScriptLocalization {

   /// <summary>
   /// Pass-through that sends the arguments to GetTranslation in the same order. Callers use it to
   /// change an option the properties fix, for example applyParameters true to have placeholders
   /// filled, or overrideLanguage to read a term in a language other than the current one. With
   /// only Term supplied, Get("close") runs GetTranslation("close", true, 0, true, false, null,
   /// null), which is exactly what the close property below does. Nothing here checks Term for null
   /// or empty; it goes straight to the library.
   /// </summary>
   public static string Get(string Term, bool FixForRTL = true, int maxLineLengthForRTL = 0, bool ignoreRTLnumbers =true, bool applyParameters = false, GameObject localParametersRoot =null, string overrideLanguage = null ) {
   return LocalizationManager.GetTranslation(Term, FixForRTL, maxLineLengthForRTL, ignoreRTLnumbers, applyParameters, localParametersRoot, overrideLanguage);
}
        /// <summary>
        /// The term string must match the key in the localization source character for character,
        /// capitals included. Here the property name and the key are the same string, and that
        /// holds for every getter in this class except iap_infinity__forever further down.
        /// </summary>
        public static string ActiveSkill {
        get {
        // The six literals after the term are written out instead of being left to Get's defaults,
        // although they currently have the same values. Editing Get's default values therefore
        // changes no property. To change the options for every property, each call has to be
        // edited.
        return Get("ActiveSkill", true , 0, true, false, null, null);
                 }
             }
        /// <summary>
        /// App_Name and the three Notifi_ getters sit before every lowercase key because the
        /// getters follow ordinal character order, where uppercase letters come before lowercase
        /// ones. The order is only for reading and has no effect on any lookup.
        /// </summary>
        public static string App_Name {
        get {
        return Get("App_Name", true , 0, true, false, null, null);
                 }
             }
        /// <summary>
        /// Notifi_ with a capital N and notifi_ in lowercase further down are different strings.
        /// Code has to use the exact prefix of the key it means, and the two groups are never
        /// merged here.
        /// </summary>
        public static string Notifi_Achi_PleaseComplete {
        get {
        return Get("Notifi_Achi_PleaseComplete", true , 0, true, false, null, null);
                 }
             }
        public static string Notifi_DailyQuest_PleaseComplete {
        get {
        return Get("Notifi_DailyQuest_PleaseComplete", true , 0, true, false, null, null);
                 }
             }
        /// <summary>
        /// Notifi_HaveReceived has a longer sibling, Notifi_HaveReceived_ChangeKey, at the very end
        /// of the class. They are separate terms, and reading one never returns the other's text.
        /// </summary>
        public static string Notifi_HaveReceived {
        get {
        return Get("Notifi_HaveReceived", true , 0, true, false, null, null);
                 }
             }
        /// <summary>
        /// The lowercase getters start here. Each read does a fresh lookup, so code that copies
        /// ScriptLocalization.accept into a field keeps the text of the language active at that
        /// moment. Such code must read the property again after a language switch.
        /// </summary>
        public static string accept {
        get {
        return Get("accept", true , 0, true, false, null, null);
                 }
             }
        /// <summary>
        /// accept and accepted are separate keys. The class derives no word forms, so every
        /// inflection the UI shows needs its own term and its own getter.
        /// </summary>
        public static string accepted {
        get {
        return Get("accepted", true , 0, true, false, null, null);
                 }
             }
        public static string accumulate {
        get {
        return Get("accumulate", true , 0, true, false, null, null);
                 }
             }
        /// <summary>
        /// accumulated_candy comes after accumulate because ordinal comparison ranks a shorter
        /// string that is a prefix ahead of its extensions. The same rule places clan before
        /// clan_info, day before day_dailyLogin, and level before level_upgrade.
        /// </summary>
        public static string accumulated_candy {
        get {
        return Get("accumulated_candy", true , 0, true, false, null, null);
                 }
             }
        /// <summary>
        /// The seven achi_ keys share six suffixes with the title_daily_quest_ keys further down:
        /// collect_gold, collect_items, defeat_bosses, kill_enemies, use_activeskill and use_emp.
        /// They are still independent terms, so editing one translation leaves the other unchanged.
        /// </summary>
        public static string achi_collect_gold {
        get {
        return Get("achi_collect_gold", true , 0, true, false, null, null);
                 }
             }
        public static string achi_collect_items {
        get {
        return Get("achi_collect_items", true , 0, true, false, null, null);
                 }
             }
        public static string achi_defeat_bosses {
        get {
        return Get("achi_defeat_bosses", true , 0, true, false, null, null);
                 }
             }
        public static string achi_have_upgrades {
        get {
        return Get("achi_have_upgrades", true , 0, true, false, null, null);
                 }
             }
        public static string achi_kill_enemies {
        get {
        return Get("achi_kill_enemies", true , 0, true, false, null, null);
                 }
             }
        /// <summary>
        /// The key spells activeskill as one lowercase word. The first property, ActiveSkill, is a
        /// separate capitalised term, so the two never resolve to each other's text.
        /// </summary>
        public static string achi_use_activeskill {
        get {
        return Get("achi_use_activeskill", true , 0, true, false, null, null);
                 }
             }
        public static string achi_use_emp {
        get {
        return Get("achi_use_emp", true , 0, true, false, null, null);
                 }
             }
        public static string achievements {
        get {
        return Get("achievements", true , 0, true, false, null, null);
                 }
             }
        /// <summary>
        /// The key is air_craft, with an underscore. Other keys such as panel_congrat_new_aircraft
        /// and msg_aircraft_ spell it without one, so a text search for one spelling will not find
        /// the other.
        /// </summary>
        public static string air_craft {
        get {
        return Get("air_craft", true , 0, true, false, null, null);
                 }
             }
        public static string announcement {
        get {
        return Get("announcement", true , 0, true, false, null, null);
                 }
             }
        public static string available_exchange {
        get {
        return Get("available_exchange", true , 0, true, false, null, null);
                 }
             }
        public static string becom_rich {
        get {
        return Get("becom_rich", true , 0, true, false, null, null);
                 }
             }
        /// <summary>
        /// Like every getter here, betting_amount returns only the stored text. No amount is
        /// inserted because applyParameters is false, so a caller that shows a number next to it
        /// must combine the two itself or call Get with applyParameters true.
        /// </summary>
        public static string betting_amount {
        get {
        return Get("betting_amount", true , 0, true, false, null, null);
                 }
             }
        public static string bonus {
        get {
        return Get("bonus", true , 0, true, false, null, null);
                 }
             }
        public static string bonus_medal {
        get {
        return Get("bonus_medal", true , 0, true, false, null, null);
                 }
             }
        /// <summary>
        /// buy and purchase further down are distinct keys. Switching a caller from one property to
        /// the other changes which translation is shown, even if the source gives them the same
        /// wording.
        /// </summary>
        public static string buy {
        get {
        return Get("buy", true , 0, true, false, null, null);
                 }
             }
        public static string campain {
        get {
        return Get("campain", true , 0, true, false, null, null);
                 }
             }
        public static string candy_exchange {
        get {
        return Get("candy_exchange", true , 0, true, false, null, null);
                 }
             }
        public static string charging {
        get {
        return Get("charging", true , 0, true, false, null, null);
                 }
             }
        /// <summary>
        /// Short single-word keys such as chat, claim and close resolve the same way as long
        /// message keys. A key's length has no effect on how GetTranslation is called.
        /// </summary>
        public static string chat {
        get {
        return Get("chat", true , 0, true, false, null, null);
                 }
             }
        public static string claim {
        get {
        return Get("claim", true , 0, true, false, null, null);
                 }
             }
        /// <summary>
        /// claimed is its own key and is not built from claim. A caller showing a before and after
        /// state reads two properties.
        /// </summary>
        public static string claimed {
        get {
        return Get("claimed", true , 0, true, false, null, null);
                 }
             }
        /// <summary>
        /// clan and the six clan_ getters that follow are seven separate label terms. Each passes
        /// null for localParametersRoot, so no scene object is searched for parameter values when
        /// they resolve.
        /// </summary>
        public static string clan {
        get {
        return Get("clan", true , 0, true, false, null, null);
                 }
             }
        public static string clan_info {
        get {
        return Get("clan_info", true , 0, true, false, null, null);
                 }
             }
        public static string clan_invitation {
        get {
        return Get("clan_invitation", true , 0, true, false, null, null);
                 }
             }
        /// <summary>
        /// clan_master, clan_member and clan_vice sit side by side only because of alphabetical
        /// order. Nothing in this class ties them into a set or an ordering of roles.
        /// </summary>
        public static string clan_master {
        get {
        return Get("clan_master", true , 0, true, false, null, null);
                 }
             }
        public static string clan_member {
        get {
        return Get("clan_member", true , 0, true, false, null, null);
                 }
             }
        public static string clan_name {
        get {
        return Get("clan_name", true , 0, true, false, null, null);
                 }
             }
        public static string clan_vice {
        get {
        return Get("clan_vice", true , 0, true, false, null, null);
                 }
             }
        public static string close {
        get {
        return Get("close", true , 0, true, false, null, null);
                 }
             }
        /// <summary>
        /// community and its five community_ keys (follow, friends, join, like, share) are
        /// independent lookups. Adding a new community_ key to the source does not make it
        /// reachable here until a getter for it is added.
        /// </summary>
        public static string community {
        get {
        return Get("community", true , 0, true, false, null, null);
                 }
             }
        public static string community_follow {
        get {
        return Get("community_follow", true , 0, true, false, null, null);
                 }
             }
        public static string community_friends {
        get {
        return Get("community_friends", true , 0, true, false, null, null);
                 }
             }
        public static string community_join {
        get {
        return Get("community_join", true , 0, true, false, null, null);
                 }
             }
        public static string community_like {
        get {
        return Get("community_like", true , 0, true, false, null, null);
                 }
             }
        public static string community_share {
        get {
        return Get("community_share", true , 0, true, false, null, null);
                 }
             }
        public static string complete {
        get {
        return Get("complete", true , 0, true, false, null, null);
                 }
             }
        /// <summary>
        /// confirm reads its term with FixForRTL true, like every property. For right-to-left
        /// languages the library is asked to adjust the returned text, and the other properties get
        /// the same treatment.
        /// </summary>
        public static string confirm {
        get {
        return Get("confirm", true , 0, true, false, null, null);
                 }
             }
        /// <summary>
        /// A property cannot be called continue because that is a C# keyword. The key itself
        /// carries the _key suffix, so property and term still match exactly.
        /// </summary>
        public static string continue_key {
        get {
        return Get("continue_key", true , 0, true, false, null, null);
                 }
             }
        public static string create {
        get {
        return Get("create", true , 0, true, false, null, null);
                 }
             }
        public static string current {
        get {
        return Get("current", true , 0, true, false, null, null);
                 }
             }
        public static string current_candy {
        get {
        return Get("current_candy", true , 0, true, false, null, null);
                 }
             }
        /// <summary>
        /// day, day_dailyLogin and days are three separate keys. No getter here takes a count, so
        /// choosing between the singular and the plural is left to the caller.
        /// </summary>
        public static string day {
        get {
        return Get("day", true , 0, true, false, null, null);
                 }
             }
        public static string day_dailyLogin {
        get {
        return Get("day_dailyLogin", true , 0, true, false, null, null);
                 }
             }
        public static string days {
        get {
        return Get("days", true , 0, true, false, null, null);
                 }
             }
        public static string defeat {
        get {
        return Get("defeat", true , 0, true, false, null, null);
                 }
             }
        public static string denied {
        get {
        return Get("denied", true , 0, true, false, null, null);
                 }
             }
        public static string done {
        get {
        return Get("done", true , 0, true, false, null, null);
                 }
             }
        /// <summary>
        /// dont_save has no apostrophe in the key. Only the key string has to follow
        /// identifier-friendly spelling; the translated text it returns can contain any characters.
        /// </summary>
        public static string dont_save {
        get {
        return Get("dont_save", true , 0, true, false, null, null);
                 }
             }
        /// <summary>
        /// down_to_member has a counterpart pair further down, up_to_master and up_to_vice. All
        /// three are plain lookups and change no clan state.
        /// </summary>
        public static string down_to_member {
        get {
        return Get("down_to_member", true , 0, true, false, null, null);
                 }
             }
        public static string draw {
        get {
        return Get("draw", true , 0, true, false, null, null);
                 }
             }
        public static string duration {
        get {
        return Get("duration", true , 0, true, false, null, null);
                 }
             }
        public static string end_in {
        get {
        return Get("end_in", true , 0, true, false, null, null);
                 }
             }
        /// <summary>
        /// endless is a standalone key. The mission_endless_ keys and msg_endless_objective further
        /// down are separate terms that share only part of their text.
        /// </summary>
        public static string endless {
        get {
        return Get("endless", true , 0, true, false, null, null);
                 }
             }
        public static string equip {
        get {
        return Get("equip", true , 0, true, false, null, null);
                 }
             }
        /// <summary>
        /// error, like every getter, passes maxLineLengthForRTL 0, so no line-length limit is
        /// requested when right-to-left text is adjusted. A caller that needs wrapping at a width
        /// calls Get with a positive value.
        /// </summary>
        public static string error {
        get {
        return Get("error", true , 0, true, false, null, null);
                 }
             }
        public static string evolve {
        get {
        return Get("evolve", true , 0, true, false, null, null);
                 }
             }
        public static string exit {
        get {
        return Get("exit", true , 0, true, false, null, null);
                 }
             }
        public static string extra {
        get {
        return Get("extra", true , 0, true, false, null, null);
                 }
             }
        public static string fight {
        get {
        return Get("fight", true , 0, true, false, null, null);
                 }
             }
        public static string find {
        get {
        return Get("find", true , 0, true, false, null, null);
                 }
             }
        public static string follow_us {
        get {
        return Get("follow_us", true , 0, true, false, null, null);
                 }
             }
        public static string free {
        get {
        return Get("free", true , 0, true, false, null, null);
                 }
             }
        public static string friend {
        get {
        return Get("friend", true , 0, true, false, null, null);
                 }
             }
        /// <summary>
        /// game_match sorts after free and friend because ordinal order compares character by
        /// character: 'g' is greater than 'f' regardless of how long the strings are.
        /// </summary>
        public static string game_match {
        get {
        return Get("game_match", true , 0, true, false, null, null);
                 }
             }
        public static string giftcode {
        get {
        return Get("giftcode", true , 0, true, false, null, null);
                 }
             }
        public static string global {
        get {
        return Get("global", true , 0, true, false, null, null);
                 }
             }
        /// <summary>
        /// glory, glory_chest and glory_point are three terms. The descriptions for the chest and
        /// the point live under separate msg_description_ keys further down.
        /// </summary>
        public static string glory {
        get {
        return Get("glory", true , 0, true, false, null, null);
                 }
             }
        public static string glory_chest {
        get {
        return Get("glory_chest", true , 0, true, false, null, null);
                 }
             }
        public static string glory_point {
        get {
        return Get("glory_point", true , 0, true, false, null, null);
                 }
             }
        public static string go {
        get {
        return Get("go", true , 0, true, false, null, null);
                 }
             }
        public static string gold {
        get {
        return Get("gold", true , 0, true, false, null, null);
                 }
             }
        public static string hangar {
        get {
        return Get("hangar", true , 0, true, false, null, null);
                 }
             }
        /// <summary>
        /// hard and hell here, and normal further down, are separate keys. Code that shows a
        /// difficulty by index has to map each index to its own property, because this class offers
        /// no lookup by number.
        /// </summary>
        public static string hard {
        get {
        return Get("hard", true , 0, true, false, null, null);
                 }
             }
        public static string hell {
        get {
        return Get("hell", true , 0, true, false, null, null);
                 }
             }
        public static string highest_wave {
        get {
        return Get("highest_wave", true , 0, true, false, null, null);
                 }
             }
        /// <summary>
        /// This is the one property whose name differs from its term. A C# identifier cannot
        /// contain a space, so the key's underscore-then-space becomes a double underscore in the
        /// name. Renaming the property does not affect the lookup, but the literal below has to
        /// keep the exact key text, space included.
        /// </summary>
        public static string iap_infinity__forever {
        get {
        // The space inside this literal is part of the key. Removing it would make the call look
        // up a different term.
        return Get("iap_infinity_ forever", true , 0, true, false, null, null);
                 }
             }
        public static string icon {
        get {
        return Get("icon", true , 0, true, false, null, null);
                 }
             }
        public static string info_season_end {
        get {
        return Get("info_season_end", true , 0, true, false, null, null);
                 }
             }
        /// <summary>
        /// These are eighteen info_skill_ keys, numbered 1 to 18 and placed in ordinal text order,
        /// so info_skill_10 through info_skill_18 come before info_skill_1. Comparing
        /// info_skill_18_x_galting with info_skill_1_upgrade_module, the first characters that
        /// differ are '8' and '_', and '8' sorts lower. The number is plain text inside the key.
        /// Code that picks a skill description by number must map it to the matching property or
        /// build the full key and call Get.
        /// </summary>
        public static string info_skill_10_fire_ball {
        get {
        return Get("info_skill_10_fire_ball", true , 0, true, false, null, null);
                 }
             }
        public static string info_skill_11_fury_blade {
        get {
        return Get("info_skill_11_fury_blade", true , 0, true, false, null, null);
                 }
             }
        public static string info_skill_12_phoenix_rise {
        get {
        return Get("info_skill_12_phoenix_rise", true , 0, true, false, null, null);
                 }
             }
        public static string info_skill_13_x_laser {
        get {
        return Get("info_skill_13_x_laser", true , 0, true, false, null, null);
                 }
             }
        public static string info_skill_14_double_riffle {
        get {
        return Get("info_skill_14_double_riffle", true , 0, true, false, null, null);
                 }
             }
        /// <summary>
        /// As with every getter, the key is copied exactly, including the spelling in heavy_missle.
        /// A term in the source spelled any other way would not be found by this call.
        /// </summary>
        public static string info_skill_15_heavy_missle {
        get {
        return Get("info_skill_15_heavy_missle", true , 0, true, false, null, null);
                 }
             }
        public static string info_skill_16_laser_strike {
        get {
        return Get("info_skill_16_laser_strike", true , 0, true, false, null, null);
                 }
             }
        public static string info_skill_17_sonic_wave {
        get {
        return Get("info_skill_17_sonic_wave", true , 0, true, false, null, null);
                 }
             }
        /// <summary>
        /// x_galting is used as written in this key and in the two msg_wingman_ galting keys
        /// further down, while msg_wingman_gatling_gun uses another spelling. Each call must match
        /// its own term's spelling exactly.
        /// </summary>
        public static string info_skill_18_x_galting {
        get {
        return Get("info_skill_18_x_galting", true , 0, true, false, null, null);
                 }
             }
        /// <summary>
        /// info_skill_1 appears after info_skill_18 for the ordinal reason given at the start of
        /// this group, not because of the skill numbering.
        /// </summary>
        public static string info_skill_1_upgrade_module {
        get {
        return Get("info_skill_1_upgrade_module", true , 0, true, false, null, null);
                 }
             }
        public static string info_skill_2_heavy_shell {
        get {
        return Get("info_skill_2_heavy_shell", true , 0, true, false, null, null);
                 }
             }
        public static string info_skill_3_extra_power {
        get {
        return Get("info_skill_3_extra_power", true , 0, true, false, null, null);
                 }
             }
        public static string info_skill_4_fast_bullet {
        get {
        return Get("info_skill_4_fast_bullet", true , 0, true, false, null, null);
                 }
             }
        public static string info_skill_5_speed_fire {
        get {
        return Get("info_skill_5_speed_fire", true , 0, true, false, null, null);
                 }
             }
        public static string info_skill_6_mystic_power {
        get {
        return Get("info_skill_6_mystic_power", true , 0, true, false, null, null);
                 }
             }
        public static string info_skill_7_life_surge {
        get {
        return Get("info_skill_7_life_surge", true , 0, true, false, null, null);
                 }
             }
        public static string info_skill_8_big_cargo {
        get {
        return Get("info_skill_8_big_cargo", true , 0, true, false, null, null);
                 }
             }
        /// <summary>
        /// info_skill_9_open_fire is the last of the eighteen because '9' is the highest digit that
        /// can follow info_skill_.
        /// </summary>
        public static string info_skill_9_open_fire {
        get {
        return Get("info_skill_9_open_fire", true , 0, true, false, null, null);
                 }
             }
        public static string invite {
        get {
        return Get("invite", true , 0, true, false, null, null);
                 }
             }
        public static string join {
        get {
        return Get("join", true , 0, true, false, null, null);
                 }
             }
        public static string join_group {
        get {
        return Get("join_group", true , 0, true, false, null, null);
                 }
             }
        public static string join_request {
        get {
        return Get("join_request", true , 0, true, false, null, null);
                 }
             }
        /// <summary>
        /// key_event is a plain term name. The word key in it is part of the string and has no
        /// special meaning to the lookup.
        /// </summary>
        public static string key_event {
        get {
        return Get("key_event", true , 0, true, false, null, null);
                 }
             }
        public static string kick {
        get {
        return Get("kick", true , 0, true, false, null, null);
                 }
             }
        /// <summary>
        /// The key is lTry exactly, with a lowercase letter before Try. Property and key match, and
        /// the lookup is made with that exact text.
        /// </summary>
        public static string lTry {
        get {
        return Get("lTry", true , 0, true, false, null, null);
                 }
             }
        public static string leaderboard {
        get {
        return Get("leaderboard", true , 0, true, false, null, null);
                 }
             }
        /// <summary>
        /// level, level_upgrade and required_level further down are separate keys. The number of a
        /// level is never included, so callers add it to the returned text themselves.
        /// </summary>
        public static string level {
        get {
        return Get("level", true , 0, true, false, null, null);
                 }
             }
        public static string level_upgrade {
        get {
        return Get("level_upgrade", true , 0, true, false, null, null);
                 }
             }
        public static string life {
        get {
        return Get("life", true , 0, true, false, null, null);
                 }
             }
        public static string like_us {
        get {
        return Get("like_us", true , 0, true, false, null, null);
                 }
             }
        public static string live_score {
        get {
        return Get("live_score", true , 0, true, false, null, null);
                 }
             }
        public static string loading {
        get {
        return Get("loading", true , 0, true, false, null, null);
                 }
             }
        /// <summary>
        /// local here and global above are independent terms. Neither property selects a language;
        /// language choice stays with LocalizationManager because overrideLanguage is always null.
        /// </summary>
        public static string local {
        get {
        return Get("local", true , 0, true, false, null, null);
                 }
             }
        public static string login {
        get {
        return Get("login", true , 0, true, false, null, null);
                 }
             }
        public static string lose {
        get {
        return Get("lose", true , 0, true, false, null, null);
                 }
             }
        public static string mail_to_system {
        get {
        return Get("mail_to_system", true , 0, true, false, null, null);
                 }
             }
        public static string max_reward {
        get {
        return Get("max_reward", true , 0, true, false, null, null);
                 }
             }
        public static string medal {
        get {
        return Get("medal", true , 0, true, false, null, null);
                 }
             }
        public static string member_invite {
        get {
        return Get("member_invite", true , 0, true, false, null, null);
                 }
             }
        public static string member_setting {
        get {
        return Get("member_setting", true , 0, true, false, null, null);
                 }
             }
        /// <summary>
        /// The six mission_ keys run from complete_the_map to stay_untouched. Three of them carry
        /// the endless_ infix and so sort between mission_defeat_all_enemies and
        /// mission_stay_untouched.
        /// </summary>
        public static string mission_complete_the_map {
        get {
        return Get("mission_complete_the_map", true , 0, true, false, null, null);
                 }
             }
        public static string mission_defeat_all_enemies {
        get {
        return Get("mission_defeat_all_enemies", true , 0, true, false, null, null);
                 }
             }
        public static string mission_endless_bonusgold {
        get {
        return Get("mission_endless_bonusgold", true , 0, true, false, null, null);
                 }
             }
        public static string mission_endless_playtime {
        get {
        return Get("mission_endless_playtime", true , 0, true, false, null, null);
                 }
             }
        public static string mission_endless_wavereached {
        get {
        return Get("mission_endless_wavereached", true , 0, true, false, null, null);
                 }
             }
        public static string mission_stay_untouched {
        get {
        return Get("mission_stay_untouched", true , 0, true, false, null, null);
                 }
             }
        /// <summary>
        /// The msg_ group, the largest run of keys, starts here. Every property passes
        /// applyParameters false, so parameter substitution is never requested and any placeholder
        /// stored in a message comes back unfilled. A caller that needs values inserted calls Get
        /// with applyParameters true, and may pass a GameObject as localParametersRoot.
        /// </summary>
        public static string msg_achievements {
        get {
        return Get("msg_achievements", true , 0, true, false, null, null);
                 }
             }
        /// <summary>
        /// These are five msg_aircraft_ keys. BataFD01, FuryOfAres and SkyWraith come before
        /// mac_bird and twilight_x because their uppercase first letters sort ahead of lowercase
        /// ones.
        /// </summary>
        public static string msg_aircraft_BataFD01 {
        get {
        return Get("msg_aircraft_BataFD01", true , 0, true, false, null, null);
                 }
             }
        public static string msg_aircraft_FuryOfAres {
        get {
        return Get("msg_aircraft_FuryOfAres", true , 0, true, false, null, null);
                 }
             }
        public static string msg_aircraft_SkyWraith {
        get {
        return Get("msg_aircraft_SkyWraith", true , 0, true, false, null, null);
                 }
             }
        public static string msg_aircraft_mac_bird {
        get {
        return Get("msg_aircraft_mac_bird", true , 0, true, false, null, null);
                 }
             }
        public static string msg_aircraft_twilight_x {
        get {
        return Get("msg_aircraft_twilight_x", true , 0, true, false, null, null);
                 }
             }
        /// <summary>
        /// msg_cant_claim, like every getter here, evaluates on each read. A popup that stays open
        /// through a language change keeps the old text until the property is read again.
        /// </summary>
        public static string msg_cant_claim {
        get {
        return Get("msg_cant_claim", true , 0, true, false, null, null);
                 }
             }
        public static string msg_change_clan {
        get {
        return Get("msg_change_clan", true , 0, true, false, null, null);
                 }
             }
        public static string msg_clan_cant_have_more_vice {
        get {
        return Get("msg_clan_cant_have_more_vice", true , 0, true, false, null, null);
                 }
             }
        public static string msg_clan_have_full_member {
        get {
        return Get("msg_clan_have_full_member", true , 0, true, false, null, null);
                 }
             }
        public static string msg_clan_not_exist {
        get {
        return Get("msg_clan_not_exist", true , 0, true, false, null, null);
                 }
             }
        public static string msg_code_invalid {
        get {
        return Get("msg_code_invalid", true , 0, true, false, null, null);
                 }
             }
        /// <summary>
        /// The three msg_community_ keys are separate from the community_ labels above. A screen
        /// that shows a label and a message together reads two properties.
        /// </summary>
        public static string msg_community_like_and_follow {
        get {
        return Get("msg_community_like_and_follow", true , 0, true, false, null, null);
                 }
             }
        public static string msg_community_more_friends {
        get {
        return Get("msg_community_more_friends", true , 0, true, false, null, null);
                 }
             }
        public static string msg_community_total_friends {
        get {
        return Get("msg_community_total_friends", true , 0, true, false, null, null);
                 }
             }
        public static string msg_confirm_command {
        get {
        return Get("msg_confirm_command", true , 0, true, false, null, null);
                 }
             }
        public static string msg_congratulation_create_clan {
        get {
        return Get("msg_congratulation_create_clan", true , 0, true, false, null, null);
                 }
             }
        public static string msg_congratulation_vip {
        get {
        return Get("msg_congratulation_vip", true , 0, true, false, null, null);
                 }
             }
        /// <summary>
        /// msg_content_cant_empty is only a lookup. Checking whether some content is empty happens
        /// elsewhere, and this getter just supplies the text.
        /// </summary>
        public static string msg_content_cant_empty {
        get {
        return Get("msg_content_cant_empty", true , 0, true, false, null, null);
                 }
             }
        public static string msg_create_and_lead {
        get {
        return Get("msg_create_and_lead", true , 0, true, false, null, null);
                 }
             }
        public static string msg_daily_login {
        get {
        return Get("msg_daily_login", true , 0, true, false, null, null);
                 }
             }
        public static string msg_daily_quest {
        get {
        return Get("msg_daily_quest", true , 0, true, false, null, null);
                 }
             }
        /// <summary>
        /// msg_description_glory_chest and msg_description_point_glory pair with glory_chest and
        /// glory_point above. Each is fetched independently.
        /// </summary>
        public static string msg_description_glory_chest {
        get {
        return Get("msg_description_glory_chest", true , 0, true, false, null, null);
                 }
             }
        public static string msg_description_point_glory {
        get {
        return Get("msg_description_point_glory", true , 0, true, false, null, null);
                 }
             }
        public static string msg_dont_have_clan {
        get {
        return Get("msg_dont_have_clan", true , 0, true, false, null, null);
                 }
             }
        public static string msg_downgrading_member {
        get {
        return Get("msg_downgrading_member", true , 0, true, false, null, null);
                 }
             }
        public static string msg_end_season_rank_reward {
        get {
        return Get("msg_end_season_rank_reward", true , 0, true, false, null, null);
                 }
             }
        public static string msg_endless_objective {
        get {
        return Get("msg_endless_objective", true , 0, true, false, null, null);
                 }
             }
        public static string msg_enter_user_id {
        get {
        return Get("msg_enter_user_id", true , 0, true, false, null, null);
                 }
             }
        /// <summary>
        /// msg_event_will_end_in and the shorter end_in label above are different terms. Any time
        /// value shown with them is not inserted here.
        /// </summary>
        public static string msg_event_will_end_in {
        get {
        return Get("msg_event_will_end_in", true , 0, true, false, null, null);
                 }
             }
        public static string msg_exit_popoup {
        get {
        return Get("msg_exit_popoup", true , 0, true, false, null, null);
                 }
             }
        public static string msg_friends_passed_level {
        get {
        return Get("msg_friends_passed_level", true , 0, true, false, null, null);
                 }
             }
        public static string msg_invitation_not_exist {
        get {
        return Get("msg_invitation_not_exist", true , 0, true, false, null, null);
                 }
             }
        public static string msg_join_team_to_open {
        get {
        return Get("msg_join_team_to_open", true , 0, true, false, null, null);
                 }
             }
        public static string msg_kick_member {
        get {
        return Get("msg_kick_member", true , 0, true, false, null, null);
                 }
             }
        /// <summary>
        /// msg_level_halloween_please and the four numbered rules keys are five separate terms.
        /// There is no indexed accessor, so showing all four rules means reading
        /// msg_level_halloween_rules_1 through _4 one by one.
        /// </summary>
        public static string msg_level_halloween_please {
        get {
        return Get("msg_level_halloween_please", true , 0, true, false, null, null);
                 }
             }
        public static string msg_level_halloween_rules_1 {
        get {
        return Get("msg_level_halloween_rules_1", true , 0, true, false, null, null);
                 }
             }
        public static string msg_level_halloween_rules_2 {
        get {
        return Get("msg_level_halloween_rules_2", true , 0, true, false, null, null);
                 }
             }
        public static string msg_level_halloween_rules_3 {
        get {
        return Get("msg_level_halloween_rules_3", true , 0, true, false, null, null);
                 }
             }
        public static string msg_level_halloween_rules_4 {
        get {
        return Get("msg_level_halloween_rules_4", true , 0, true, false, null, null);
                 }
             }
        public static string msg_load_chat_history_error {
        get {
        return Get("msg_load_chat_history_error", true , 0, true, false, null, null);
                 }
             }
        /// <summary>
        /// msg_login_facebook is a text lookup only and performs no login. It sits beside the
        /// notifi_login_facebook_ result keys further down.
        /// </summary>
        public static string msg_login_facebook {
        get {
        return Get("msg_login_facebook", true , 0, true, false, null, null);
                 }
             }
        public static string msg_more_gold {
        get {
        return Get("msg_more_gold", true , 0, true, false, null, null);
                 }
             }
        /// <summary>
        /// msg_name_exists_clan and msg_name_invalid return fixed text. Validating a name is
        /// outside this class, which only maps keys to strings.
        /// </summary>
        public static string msg_name_exists_clan {
        get {
        return Get("msg_name_exists_clan", true , 0, true, false, null, null);
                 }
             }
        public static string msg_name_invalid {
        get {
        return Get("msg_name_invalid", true , 0, true, false, null, null);
                 }
             }
        public static string msg_need_set_to_master {
        get {
        return Get("msg_need_set_to_master", true , 0, true, false, null, null);
                 }
             }
        public static string msg_no_clan {
        get {
        return Get("msg_no_clan", true , 0, true, false, null, null);
                 }
             }
        public static string msg_no_clan_suggest {
        get {
        return Get("msg_no_clan_suggest", true , 0, true, false, null, null);
                 }
             }
        public static string msg_not_available_yet {
        get {
        return Get("msg_not_available_yet", true , 0, true, false, null, null);
                 }
             }
        public static string msg_not_enough_level {
        get {
        return Get("msg_not_enough_level", true , 0, true, false, null, null);
                 }
             }
        public static string msg_not_member_in_clan {
        get {
        return Get("msg_not_member_in_clan", true , 0, true, false, null, null);
                 }
             }
        public static string msg_npc_videoendgame {
        get {
        return Get("msg_npc_videoendgame", true , 0, true, false, null, null);
                 }
             }
        public static string msg_permission_error {
        get {
        return Get("msg_permission_error", true , 0, true, false, null, null);
                 }
             }
        public static string msg_player_joined_other_clan {
        get {
        return Get("msg_player_joined_other_clan", true , 0, true, false, null, null);
                 }
             }
        public static string msg_player_not_exist {
        get {
        return Get("msg_player_not_exist", true , 0, true, false, null, null);
                 }
             }
        public static string msg_player_was_member_your_clan {
        get {
        return Get("msg_player_was_member_your_clan", true , 0, true, false, null, null);
                 }
             }
        /// <summary>
        /// The three msg_premium_pack keys sort as msg_premium_pack, then _time_again, then
        /// _time_expired, by ordinal comparison of the characters after the shared prefix.
        /// </summary>
        public static string msg_premium_pack {
        get {
        return Get("msg_premium_pack", true , 0, true, false, null, null);
                 }
             }
        public static string msg_premium_pack_time_again {
        get {
        return Get("msg_premium_pack_time_again", true , 0, true, false, null, null);
                 }
             }
        public static string msg_premium_pack_time_expired {
        get {
        return Get("msg_premium_pack_time_expired", true , 0, true, false, null, null);
                 }
             }
        public static string msg_purchase {
        get {
        return Get("msg_purchase", true , 0, true, false, null, null);
                 }
             }
        public static string msg_purchase_got_extra_discount {
        get {
        return Get("msg_purchase_got_extra_discount", true , 0, true, false, null, null);
                 }
             }
        public static string msg_purchase_to_get_extra_discount {
        get {
        return Get("msg_purchase_to_get_extra_discount", true , 0, true, false, null, null);
                 }
             }
        /// <summary>
        /// These are twelve msg_pvp_ keys, from connect_to_server to sync_data_other.
        /// msg_pvp_sync_data comes before msg_pvp_sync_data_other because it is a prefix of it.
        /// </summary>
        public static string msg_pvp_connect_to_server {
        get {
        return Get("msg_pvp_connect_to_server", true , 0, true, false, null, null);
                 }
             }
        public static string msg_pvp_empty_mail_box {
        get {
        return Get("msg_pvp_empty_mail_box", true , 0, true, false, null, null);
                 }
             }
        public static string msg_pvp_finding_opponents {
        get {
        return Get("msg_pvp_finding_opponents", true , 0, true, false, null, null);
                 }
             }
        public static string msg_pvp_invitation {
        get {
        return Get("msg_pvp_invitation", true , 0, true, false, null, null);
                 }
             }
        public static string msg_pvp_no_opponents {
        get {
        return Get("msg_pvp_no_opponents", true , 0, true, false, null, null);
                 }
             }
        public static string msg_pvp_rank_down {
        get {
        return Get("msg_pvp_rank_down", true , 0, true, false, null, null);
                 }
             }
        public static string msg_pvp_rank_up {
        get {
        return Get("msg_pvp_rank_up", true , 0, true, false, null, null);
                 }
             }
        /// <summary>
        /// msg_pvp_remove_data_client and msg_pvp_remove_data_server are separate texts. Reading
        /// either getter removes nothing; it only returns a string.
        /// </summary>
        public static string msg_pvp_remove_data_client {
        get {
        return Get("msg_pvp_remove_data_client", true , 0, true, false, null, null);
                 }
             }
        public static string msg_pvp_remove_data_server {
        get {
        return Get("msg_pvp_remove_data_server", true , 0, true, false, null, null);
                 }
             }
        public static string msg_pvp_sure_sync_data {
        get {
        return Get("msg_pvp_sure_sync_data", true , 0, true, false, null, null);
                 }
             }
        public static string msg_pvp_sync_data {
        get {
        return Get("msg_pvp_sync_data", true , 0, true, false, null, null);
                 }
             }
        public static string msg_pvp_sync_data_other {
        get {
        return Get("msg_pvp_sync_data_other", true , 0, true, false, null, null);
                 }
             }
        public static string msg_quit_clan {
        get {
        return Get("msg_quit_clan", true , 0, true, false, null, null);
                 }
             }
        /// <summary>
        /// The four msg_rate_ keys are enjoy_ques, free_updates, rate_ques and thanks. Their order
        /// follows ordinal sorting of the suffixes, not any order of display.
        /// </summary>
        public static string msg_rate_enjoy_ques {
        get {
        return Get("msg_rate_enjoy_ques", true , 0, true, false, null, null);
                 }
             }
        public static string msg_rate_free_updates {
        get {
        return Get("msg_rate_free_updates", true , 0, true, false, null, null);
                 }
             }
        public static string msg_rate_rate_ques {
        get {
        return Get("msg_rate_rate_ques", true , 0, true, false, null, null);
                 }
             }
        public static string msg_rate_thanks {
        get {
        return Get("msg_rate_thanks", true , 0, true, false, null, null);
                 }
             }
        public static string msg_select_power_up {
        get {
        return Get("msg_select_power_up", true , 0, true, false, null, null);
                 }
             }
        public static string msg_stars_to_unlock {
        get {
        return Get("msg_stars_to_unlock", true , 0, true, false, null, null);
                 }
             }
        /// <summary>
        /// msg_starter_pack and msg_starter_pack_warning are separate terms, as is
        /// title_starter_pack further down. Each screen element reads its own key.
        /// </summary>
        public static string msg_starter_pack {
        get {
        return Get("msg_starter_pack", true , 0, true, false, null, null);
                 }
             }
        public static string msg_starter_pack_warning {
        get {
        return Get("msg_starter_pack_warning", true , 0, true, false, null, null);
                 }
             }
        public static string msg_thank_send_mail {
        get {
        return Get("msg_thank_send_mail", true , 0, true, false, null, null);
                 }
             }
        public static string msg_to_build_team {
        get {
        return Get("msg_to_build_team", true , 0, true, false, null, null);
                 }
             }
        public static string msg_unlock_by_card {
        get {
        return Get("msg_unlock_by_card", true , 0, true, false, null, null);
                 }
             }
        public static string msg_unlock_by_level {
        get {
        return Get("msg_unlock_by_level", true , 0, true, false, null, null);
                 }
             }
        public static string msg_upgrade {
        get {
        return Get("msg_upgrade", true , 0, true, false, null, null);
                 }
             }
        public static string msg_upgrading_member {
        get {
        return Get("msg_upgrading_member", true , 0, true, false, null, null);
                 }
             }
        public static string msg_video_reward {
        get {
        return Get("msg_video_reward", true , 0, true, false, null, null);
                 }
             }
        public static string msg_vip_pack {
        get {
        return Get("msg_vip_pack", true , 0, true, false, null, null);
                 }
             }
        /// <summary>
        /// These are five msg_wingman_ keys. Two use galting and one uses gatling, so each getter's
        /// literal has to match its own term's spelling.
        /// </summary>
        public static string msg_wingman_auto_galting_gun {
        get {
        return Get("msg_wingman_auto_galting_gun", true , 0, true, false, null, null);
                 }
             }
        public static string msg_wingman_double_galting {
        get {
        return Get("msg_wingman_double_galting", true , 0, true, false, null, null);
                 }
             }
        public static string msg_wingman_gatling_gun {
        get {
        return Get("msg_wingman_gatling_gun", true , 0, true, false, null, null);
                 }
             }
        public static string msg_wingman_homing_missile {
        get {
        return Get("msg_wingman_homing_missile", true , 0, true, false, null, null);
                 }
             }
        public static string msg_wingman_lazer {
        get {
        return Get("msg_wingman_lazer", true , 0, true, false, null, null);
                 }
             }
        /// <summary>
        /// The run of msg_you_ and msg_your_ keys ends the msg_ group. msg_you_ entries sort before
        /// msg_your_ because '_' is lower than 'r'.
        /// </summary>
        public static string msg_you_had_in_clan {
        get {
        return Get("msg_you_had_in_clan", true , 0, true, false, null, null);
                 }
             }
        public static string msg_you_had_requested {
        get {
        return Get("msg_you_had_requested", true , 0, true, false, null, null);
                 }
             }
        public static string msg_you_have_to_set_master {
        get {
        return Get("msg_you_have_to_set_master", true , 0, true, false, null, null);
                 }
             }
        public static string msg_you_not_member_in_clan {
        get {
        return Get("msg_you_not_member_in_clan", true , 0, true, false, null, null);
                 }
             }
        public static string msg_your_clan_full {
        get {
        return Get("msg_your_clan_full", true , 0, true, false, null, null);
                 }
             }
        public static string msg_your_rank {
        get {
        return Get("msg_your_rank", true , 0, true, false, null, null);
                 }
             }
        /// <summary>
        /// music and sound further down are independent labels. Neither getter reads or changes
        /// audio settings.
        /// </summary>
        public static string music {
        get {
        return Get("music", true , 0, true, false, null, null);
                 }
             }
        public static string next {
        get {
        return Get("next", true , 0, true, false, null, null);
                 }
             }
        /// <summary>
        /// no pairs with yes at the end of the class. They are two lookups, so a dialog showing
        /// both buttons makes two calls.
        /// </summary>
        public static string no {
        get {
        return Get("no", true , 0, true, false, null, null);
                 }
             }
        public static string no_available_exchange {
        get {
        return Get("no_available_exchange", true , 0, true, false, null, null);
                 }
             }
        public static string normal {
        get {
        return Get("normal", true , 0, true, false, null, null);
                 }
             }
        /// <summary>
        /// The lowercase notifi_ group starts here and is entirely separate from the capitalised
        /// Notifi_ keys near the top. The matching is case-exact, so notifi_claimed_reward and a
        /// capitalised form of it would be two different keys.
        /// </summary>
        public static string notifi_ads_not_available {
        get {
        return Get("notifi_ads_not_available", true , 0, true, false, null, null);
                 }
             }
        public static string notifi_claimed_reward {
        get {
        return Get("notifi_claimed_reward", true , 0, true, false, null, null);
                 }
             }
        public static string notifi_comeback_tomorrow {
        get {
        return Get("notifi_comeback_tomorrow", true , 0, true, false, null, null);
                 }
             }
        public static string notifi_emp_activated {
        get {
        return Get("notifi_emp_activated", true , 0, true, false, null, null);
                 }
             }
        public static string notifi_enter_giftcode {
        get {
        return Get("notifi_enter_giftcode", true , 0, true, false, null, null);
                 }
             }
        /// <summary>
        /// notifi_failed_to_connect, notifi_network_error and notifi_network_not_found are three
        /// distinct texts. Which one is shown depends on the caller, since this class does not
        /// inspect network state.
        /// </summary>
        public static string notifi_failed_to_connect {
        get {
        return Get("notifi_failed_to_connect", true , 0, true, false, null, null);
                 }
             }
        public static string notifi_get_gold_infinity_pack {
        get {
        return Get("notifi_get_gold_infinity_pack", true , 0, true, false, null, null);
                 }
             }
        public static string notifi_giftcode_notfound {
        get {
        return Get("notifi_giftcode_notfound", true , 0, true, false, null, null);
                 }
             }
        public static string notifi_giftcode_used {
        get {
        return Get("notifi_giftcode_used", true , 0, true, false, null, null);
                 }
             }
        public static string notifi_login_facebook_fail {
        get {
        return Get("notifi_login_facebook_fail", true , 0, true, false, null, null);
                 }
             }
        public static string notifi_login_facebook_succeeded {
        get {
        return Get("notifi_login_facebook_succeeded", true , 0, true, false, null, null);
                 }
             }
        public static string notifi_luckywheel_need_more_ticket {
        get {
        return Get("notifi_luckywheel_need_more_ticket", true , 0, true, false, null, null);
                 }
             }
        public static string notifi_luckywheel_wait_spin {
        get {
        return Get("notifi_luckywheel_wait_spin", true , 0, true, false, null, null);
                 }
             }
        public static string notifi_need_evolve_spaceship {
        get {
        return Get("notifi_need_evolve_spaceship", true , 0, true, false, null, null);
                 }
             }
        public static string notifi_need_evolve_wingman {
        get {
        return Get("notifi_need_evolve_wingman", true , 0, true, false, null, null);
                 }
             }
        public static string notifi_need_more_friend {
        get {
        return Get("notifi_need_more_friend", true , 0, true, false, null, null);
                 }
             }
        public static string notifi_need_more_loginday {
        get {
        return Get("notifi_need_more_loginday", true , 0, true, false, null, null);
                 }
             }
        public static string notifi_network_error {
        get {
        return Get("notifi_network_error", true , 0, true, false, null, null);
                 }
             }
        public static string notifi_network_not_found {
        get {
        return Get("notifi_network_not_found", true , 0, true, false, null, null);
                 }
             }
        /// <summary>
        /// The four notifi_not_enough_ keys cover card, coin, gem and resources. Each is a separate
        /// term with no shared fallback.
        /// </summary>
        public static string notifi_not_enough_card {
        get {
        return Get("notifi_not_enough_card", true , 0, true, false, null, null);
                 }
             }
        public static string notifi_not_enough_coin {
        get {
        return Get("notifi_not_enough_coin", true , 0, true, false, null, null);
                 }
             }
        public static string notifi_not_enough_gem {
        get {
        return Get("notifi_not_enough_gem", true , 0, true, false, null, null);
                 }
             }
        public static string notifi_not_enough_resources {
        get {
        return Get("notifi_not_enough_resources", true , 0, true, false, null, null);
                 }
             }
        public static string notifi_purchases_restored_failed {
        get {
        return Get("notifi_purchases_restored_failed", true , 0, true, false, null, null);
                 }
             }
        public static string notifi_purchases_restored_success {
        get {
        return Get("notifi_purchases_restored_success", true , 0, true, false, null, null);
                 }
             }
        /// <summary>
        /// These are five notifi_pvp_ keys, from character to room_destroyed. Like every getter
        /// they ignore RTL numbers, because ignoreRTLnumbers is always passed as true.
        /// </summary>
        public static string notifi_pvp_character {
        get {
        return Get("notifi_pvp_character", true , 0, true, false, null, null);
                 }
             }
        public static string notifi_pvp_coming_soon {
        get {
        return Get("notifi_pvp_coming_soon", true , 0, true, false, null, null);
                 }
             }
        public static string notifi_pvp_disconnect_server {
        get {
        return Get("notifi_pvp_disconnect_server", true , 0, true, false, null, null);
                 }
             }
        public static string notifi_pvp_more_gold {
        get {
        return Get("notifi_pvp_more_gold", true , 0, true, false, null, null);
                 }
             }
        public static string notifi_pvp_room_destroyed {
        get {
        return Get("notifi_pvp_room_destroyed", true , 0, true, false, null, null);
                 }
             }
        public static string notifi_shop_upgraded {
        get {
        return Get("notifi_shop_upgraded", true , 0, true, false, null, null);
                 }
             }
        public static string notifi_unlock_aircraft_first {
        get {
        return Get("notifi_unlock_aircraft_first", true , 0, true, false, null, null);
                 }
             }
        public static string notifi_unlock_device_name {
        get {
        return Get("notifi_unlock_device_name", true , 0, true, false, null, null);
                 }
             }
        public static string notifi_unlock_wingman_first {
        get {
        return Get("notifi_unlock_wingman_first", true , 0, true, false, null, null);
                 }
             }
        public static string notifi_videoads_tomorrow {
        get {
        return Get("notifi_videoads_tomorrow", true , 0, true, false, null, null);
                 }
             }
        public static string notifi_videoads_wait {
        get {
        return Get("notifi_videoads_wait", true , 0, true, false, null, null);
                 }
             }
        /// <summary>
        /// notification sorts after every notifi_ key. After the shared text notifi the next
        /// characters are '_' and 'c', and '_' has the lower code, so all notifi_ entries come
        /// first.
        /// </summary>
        public static string notification {
        get {
        return Get("notification", true , 0, true, false, null, null);
                 }
             }
        /// <summary>
        /// npc_popup_tutorial_mess and npc_popup_tutorial_title are read separately. A popup needs
        /// both calls to fill its title and its body.
        /// </summary>
        public static string npc_popup_tutorial_mess {
        get {
        return Get("npc_popup_tutorial_mess", true , 0, true, false, null, null);
                 }
             }
        public static string npc_popup_tutorial_title {
        get {
        return Get("npc_popup_tutorial_title", true , 0, true, false, null, null);
                 }
             }
        public static string objective {
        get {
        return Get("objective", true , 0, true, false, null, null);
                 }
             }
        public static string offline {
        get {
        return Get("offline", true , 0, true, false, null, null);
                 }
             }
        public static string old {
        get {
        return Get("old", true , 0, true, false, null, null);
                 }
             }
        public static string online {
        get {
        return Get("online", true , 0, true, false, null, null);
                 }
             }
        public static string open {
        get {
        return Get("open", true , 0, true, false, null, null);
                 }
             }
        public static string options {
        get {
        return Get("options", true , 0, true, false, null, null);
                 }
             }
        /// <summary>
        /// These are four panel_congrat_ keys, two for aircraft and two for drone. The _rank_
        /// variants sort after the plain ones because 'r' follows 'a' and 'd'.
        /// </summary>
        public static string panel_congrat_new_aircraft {
        get {
        return Get("panel_congrat_new_aircraft", true , 0, true, false, null, null);
                 }
             }
        public static string panel_congrat_new_drone {
        get {
        return Get("panel_congrat_new_drone", true , 0, true, false, null, null);
                 }
             }
        public static string panel_congrat_new_rank_aircraft {
        get {
        return Get("panel_congrat_new_rank_aircraft", true , 0, true, false, null, null);
                 }
             }
        public static string panel_congrat_new_rank_drone {
        get {
        return Get("panel_congrat_new_rank_drone", true , 0, true, false, null, null);
                 }
             }
        public static string pass_level {
        get {
        return Get("pass_level", true , 0, true, false, null, null);
                 }
             }
        public static string pause {
        get {
        return Get("pause", true , 0, true, false, null, null);
                 }
             }
        public static string play {
        get {
        return Get("play", true , 0, true, false, null, null);
                 }
             }
        /// <summary>
        /// popup_30_days_already_earned starts with a digit after the prefix. Digits sort before
        /// letters, so it leads the popup_ group.
        /// </summary>
        public static string popup_30_days_already_earned {
        get {
        return Get("popup_30_days_already_earned", true , 0, true, false, null, null);
                 }
             }
        public static string popup_evolve_max_level {
        get {
        return Get("popup_evolve_max_level", true , 0, true, false, null, null);
                 }
             }
        public static string popup_iap_purchase_remove_ads {
        get {
        return Get("popup_iap_purchase_remove_ads", true , 0, true, false, null, null);
                 }
             }
        /// <summary>
        /// The numbers in these popup_vip_ keys are text, and ordinal sorting reads them character
        /// by character. popup_vip_100_percent_drop_gold comes before
        /// popup_vip_10_percent_plane_damage because after popup_vip_10 the next characters are '0'
        /// and '_', and '0' is lower. For the same reason the three popup_vip_1_ keys follow both
        /// of those.
        /// </summary>
        public static string popup_vip_100_percent_drop_gold {
        get {
        return Get("popup_vip_100_percent_drop_gold", true , 0, true, false, null, null);
                 }
             }
        public static string popup_vip_10_percent_plane_damage {
        get {
        return Get("popup_vip_10_percent_plane_damage", true , 0, true, false, null, null);
                 }
             }
        public static string popup_vip_1_life_per_day {
        get {
        return Get("popup_vip_1_life_per_day", true , 0, true, false, null, null);
                 }
             }
        public static string popup_vip_1_power_up_per_day {
        get {
        return Get("popup_vip_1_power_up_per_day", true , 0, true, false, null, null);
                 }
             }
        public static string popup_vip_1_spin_per_day {
        get {
        return Get("popup_vip_1_spin_per_day", true , 0, true, false, null, null);
                 }
             }
        /// <summary>
        /// popup_vip_20_percent_drone_damage precedes popup_vip_2_percent_plane_damage: after
        /// popup_vip_2 the characters '0' and '_' are compared, and '0' sorts first. No numeric
        /// value is parsed from any key.
        /// </summary>
        public static string popup_vip_20_percent_drone_damage {
        get {
        return Get("popup_vip_20_percent_drone_damage", true , 0, true, false, null, null);
                 }
             }
        public static string popup_vip_2_percent_plane_damage {
        get {
        return Get("popup_vip_2_percent_plane_damage", true , 0, true, false, null, null);
                 }
             }
        public static string popup_vip_30_percent_drop_gold {
        get {
        return Get("popup_vip_30_percent_drop_gold", true , 0, true, false, null, null);
                 }
             }
        public static string popup_vip_50_percent_drop_gold {
        get {
        return Get("popup_vip_50_percent_drop_gold", true , 0, true, false, null, null);
                 }
             }
        public static string popup_vip_5_percent_plane_damage {
        get {
        return Get("popup_vip_5_percent_plane_damage", true , 0, true, false, null, null);
                 }
             }
        /// <summary>
        /// The non-numeric popup_vip_ keys (benefit, buy_to_get_vip_points, features,
        /// need_more_points, progress, title) come after every numbered one because letters sort
        /// above digits.
        /// </summary>
        public static string popup_vip_benefit {
        get {
        return Get("popup_vip_benefit", true , 0, true, false, null, null);
                 }
             }
        public static string popup_vip_buy_to_get_vip_points {
        get {
        return Get("popup_vip_buy_to_get_vip_points", true , 0, true, false, null, null);
                 }
             }
        public static string popup_vip_features {
        get {
        return Get("popup_vip_features", true , 0, true, false, null, null);
                 }
             }
        public static string popup_vip_need_more_points {
        get {
        return Get("popup_vip_need_more_points", true , 0, true, false, null, null);
                 }
             }
        public static string popup_vip_progress {
        get {
        return Get("popup_vip_progress", true , 0, true, false, null, null);
                 }
             }
        public static string popup_vip_title {
        get {
        return Get("popup_vip_title", true , 0, true, false, null, null);
                 }
             }
        /// <summary>
        /// popup_vip_x2_reward_daily_task ends the popup_ group because 'x' is near the end of the
        /// lowercase range. The x2_ keys at the end of the class are unrelated terms.
        /// </summary>
        public static string popup_vip_x2_reward_daily_task {
        get {
        return Get("popup_vip_x2_reward_daily_task", true , 0, true, false, null, null);
                 }
             }
        public static string power {
        get {
        return Get("power", true , 0, true, false, null, null);
                 }
             }
        public static string power_up {
        get {
        return Get("power_up", true , 0, true, false, null, null);
                 }
             }
        public static string prepare {
        get {
        return Get("prepare", true , 0, true, false, null, null);
                 }
             }
        public static string purchase {
        get {
        return Get("purchase", true , 0, true, false, null, null);
                 }
             }
        public static string pvp_rank_reward {
        get {
        return Get("pvp_rank_reward", true , 0, true, false, null, null);
                 }
             }
        public static string quantity {
        get {
        return Get("quantity", true , 0, true, false, null, null);
                 }
             }
        public static string quit {
        get {
        return Get("quit", true , 0, true, false, null, null);
                 }
             }
        public static string rank {
        get {
        return Get("rank", true , 0, true, false, null, null);
                 }
             }
        /// <summary>
        /// These are eight rank_pvp_ keys in alphabetical order: bronze, challenger, diamond, gold,
        /// legend, master, platinum, silver. Their position here implies nothing about ranking, and
        /// code that maps a rank value to text must choose the property for each value itself.
        /// </summary>
        public static string rank_pvp_bronze {
        get {
        return Get("rank_pvp_bronze", true , 0, true, false, null, null);
                 }
             }
        public static string rank_pvp_challenger {
        get {
        return Get("rank_pvp_challenger", true , 0, true, false, null, null);
                 }
             }
        public static string rank_pvp_diamond {
        get {
        return Get("rank_pvp_diamond", true , 0, true, false, null, null);
                 }
             }
        public static string rank_pvp_gold {
        get {
        return Get("rank_pvp_gold", true , 0, true, false, null, null);
                 }
             }
        public static string rank_pvp_legend {
        get {
        return Get("rank_pvp_legend", true , 0, true, false, null, null);
                 }
             }
        public static string rank_pvp_master {
        get {
        return Get("rank_pvp_master", true , 0, true, false, null, null);
                 }
             }
        public static string rank_pvp_platinum {
        get {
        return Get("rank_pvp_platinum", true , 0, true, false, null, null);
                 }
             }
        public static string rank_pvp_silver {
        get {
        return Get("rank_pvp_silver", true , 0, true, false, null, null);
                 }
             }
        public static string reload {
        get {
        return Get("reload", true , 0, true, false, null, null);
                 }
             }
        public static string request {
        get {
        return Get("request", true , 0, true, false, null, null);
                 }
             }
        /// <summary>
        /// required_level is distinct from level and level_upgrade above. A getter's text never
        /// includes the level number.
        /// </summary>
        public static string required_level {
        get {
        return Get("required_level", true , 0, true, false, null, null);
                 }
             }
        public static string result {
        get {
        return Get("result", true , 0, true, false, null, null);
                 }
             }
        public static string reward {
        get {
        return Get("reward", true , 0, true, false, null, null);
                 }
             }
        public static string save {
        get {
        return Get("save", true , 0, true, false, null, null);
                 }
             }
        public static string save_change {
        get {
        return Get("save_change", true , 0, true, false, null, null);
                 }
             }
        public static string score {
        get {
        return Get("score", true , 0, true, false, null, null);
                 }
             }
        public static string search {
        get {
        return Get("search", true , 0, true, false, null, null);
                 }
             }
        /// <summary>
        /// search_for follows search because it extends that key. The two are separate terms, so
        /// changing one translation leaves the other as it was.
        /// </summary>
        public static string search_for {
        get {
        return Get("search_for", true , 0, true, false, null, null);
                 }
             }
        public static string select {
        get {
        return Get("select", true , 0, true, false, null, null);
                 }
             }
        public static string selected {
        get {
        return Get("selected", true , 0, true, false, null, null);
                 }
             }
        public static string send {
        get {
        return Get("send", true , 0, true, false, null, null);
                 }
             }
        /// <summary>
        /// sensitivity, settings and options above are independent labels. None of these getters
        /// reads or writes a setting value.
        /// </summary>
        public static string sensitivity {
        get {
        return Get("sensitivity", true , 0, true, false, null, null);
                 }
             }
        public static string settings {
        get {
        return Get("settings", true , 0, true, false, null, null);
                 }
             }
        public static string share {
        get {
        return Get("share", true , 0, true, false, null, null);
                 }
             }
        public static string shop {
        get {
        return Get("shop", true , 0, true, false, null, null);
                 }
             }
        public static string sound {
        get {
        return Get("sound", true , 0, true, false, null, null);
                 }
             }
        public static string speed {
        get {
        return Get("speed", true , 0, true, false, null, null);
                 }
             }
        public static string star {
        get {
        return Get("star", true , 0, true, false, null, null);
                 }
             }
        public static string start {
        get {
        return Get("start", true , 0, true, false, null, null);
                 }
             }
        public static string submit {
        get {
        return Get("submit", true , 0, true, false, null, null);
                 }
             }
        public static string success {
        get {
        return Get("success", true , 0, true, false, null, null);
                 }
             }
        public static string suggest_team {
        get {
        return Get("suggest_team", true , 0, true, false, null, null);
                 }
             }
        public static string summary {
        get {
        return Get("summary", true , 0, true, false, null, null);
                 }
             }
        /// <summary>
        /// tap_to_close and close are different keys. A screen can show either depending on which
        /// property it reads.
        /// </summary>
        public static string tap_to_close {
        get {
        return Get("tap_to_close", true , 0, true, false, null, null);
                 }
             }
        public static string team_score {
        get {
        return Get("team_score", true , 0, true, false, null, null);
                 }
             }
        public static string team_type {
        get {
        return Get("team_type", true , 0, true, false, null, null);
                 }
             }
        public static string ticket {
        get {
        return Get("ticket", true , 0, true, false, null, null);
                 }
             }
        public static string time {
        get {
        return Get("time", true , 0, true, false, null, null);
                 }
             }
        /// <summary>
        /// The title_ group starts here. title_daily_login comes before the title_daily_quest_ keys
        /// because 'l' sorts before 'q'.
        /// </summary>
        public static string title_daily_login {
        get {
        return Get("title_daily_login", true , 0, true, false, null, null);
                 }
             }
        public static string title_daily_quest {
        get {
        return Get("title_daily_quest", true , 0, true, false, null, null);
                 }
             }
        /// <summary>
        /// These are eight title_daily_quest_ keys, from collect_gold to use_power_up.
        /// complete_any_map and use_power_up have no achi_ counterpart at the top of the class.
        /// </summary>
        public static string title_daily_quest_collect_gold {
        get {
        return Get("title_daily_quest_collect_gold", true , 0, true, false, null, null);
                 }
             }
        public static string title_daily_quest_collect_items {
        get {
        return Get("title_daily_quest_collect_items", true , 0, true, false, null, null);
                 }
             }
        public static string title_daily_quest_complete_any_map {
        get {
        return Get("title_daily_quest_complete_any_map", true , 0, true, false, null, null);
                 }
             }
        public static string title_daily_quest_defeat_bosses {
        get {
        return Get("title_daily_quest_defeat_bosses", true , 0, true, false, null, null);
                 }
             }
        public static string title_daily_quest_kill_enemies {
        get {
        return Get("title_daily_quest_kill_enemies", true , 0, true, false, null, null);
                 }
             }
        public static string title_daily_quest_use_activeskill {
        get {
        return Get("title_daily_quest_use_activeskill", true , 0, true, false, null, null);
                 }
             }
        public static string title_daily_quest_use_emp {
        get {
        return Get("title_daily_quest_use_emp", true , 0, true, false, null, null);
                 }
             }
        public static string title_daily_quest_use_power_up {
        get {
        return Get("title_daily_quest_use_power_up", true , 0, true, false, null, null);
                 }
             }
        public static string title_evolve_max_upgrade {
        get {
        return Get("title_evolve_max_upgrade", true , 0, true, false, null, null);
                 }
             }
        public static string title_evolve_new_changes {
        get {
        return Get("title_evolve_new_changes", true , 0, true, false, null, null);
                 }
             }
        public static string title_evolve_new_passive {
        get {
        return Get("title_evolve_new_passive", true , 0, true, false, null, null);
                 }
             }
        public static string title_great_offer {
        get {
        return Get("title_great_offer", true , 0, true, false, null, null);
                 }
             }
        /// <summary>
        /// These are ten title_iap_ keys, captain through young_pilot. They return display titles
        /// only; no store or purchase call is made from here.
        /// </summary>
        public static string title_iap_captain {
        get {
        return Get("title_iap_captain", true , 0, true, false, null, null);
                 }
             }
        public static string title_iap_challenger {
        get {
        return Get("title_iap_challenger", true , 0, true, false, null, null);
                 }
             }
        public static string title_iap_commander {
        get {
        return Get("title_iap_commander", true , 0, true, false, null, null);
                 }
             }
        public static string title_iap_conqueror {
        get {
        return Get("title_iap_conqueror", true , 0, true, false, null, null);
                 }
             }
        public static string title_iap_gem_pack {
        get {
        return Get("title_iap_gem_pack", true , 0, true, false, null, null);
                 }
             }
        public static string title_iap_infinity_gold {
        get {
        return Get("title_iap_infinity_gold", true , 0, true, false, null, null);
                 }
             }
        public static string title_iap_remove_ads {
        get {
        return Get("title_iap_remove_ads", true , 0, true, false, null, null);
                 }
             }
        public static string title_iap_starter {
        get {
        return Get("title_iap_starter", true , 0, true, false, null, null);
                 }
             }
        public static string title_iap_super_offer {
        get {
        return Get("title_iap_super_offer", true , 0, true, false, null, null);
                 }
             }
        public static string title_iap_young_pilot {
        get {
        return Get("title_iap_young_pilot", true , 0, true, false, null, null);
                 }
             }
        public static string title_in_progress {
        get {
        return Get("title_in_progress", true , 0, true, false, null, null);
                 }
             }
        /// <summary>
        /// title_lucky_box and its four title_lucky_box_ extensions are five terms.
        /// title_lucky_wheel follows them because 'w' sorts after 'b'.
        /// </summary>
        public static string title_lucky_box {
        get {
        return Get("title_lucky_box", true , 0, true, false, null, null);
                 }
             }
        public static string title_lucky_box_best_rewards {
        get {
        return Get("title_lucky_box_best_rewards", true , 0, true, false, null, null);
                 }
             }
        public static string title_lucky_box_diamond_chest {
        get {
        return Get("title_lucky_box_diamond_chest", true , 0, true, false, null, null);
                 }
             }
        public static string title_lucky_box_golden_chest {
        get {
        return Get("title_lucky_box_golden_chest", true , 0, true, false, null, null);
                 }
             }
        public static string title_lucky_box_your_reward {
        get {
        return Get("title_lucky_box_your_reward", true , 0, true, false, null, null);
                 }
             }
        public static string title_lucky_wheel {
        get {
        return Get("title_lucky_wheel", true , 0, true, false, null, null);
                 }
             }
        public static string title_premium_pack {
        get {
        return Get("title_premium_pack", true , 0, true, false, null, null);
                 }
             }
        /// <summary>
        /// These are seven title_pvp_ keys. title_pvp_rank_down and title_pvp_rank_up pair with
        /// msg_pvp_rank_down and msg_pvp_rank_up above as title and body, each read separately.
        /// </summary>
        public static string title_pvp_current_account {
        get {
        return Get("title_pvp_current_account", true , 0, true, false, null, null);
                 }
             }
        public static string title_pvp_invitation {
        get {
        return Get("title_pvp_invitation", true , 0, true, false, null, null);
                 }
             }
        public static string title_pvp_mail_box {
        get {
        return Get("title_pvp_mail_box", true , 0, true, false, null, null);
                 }
             }
        public static string title_pvp_old_account {
        get {
        return Get("title_pvp_old_account", true , 0, true, false, null, null);
                 }
             }
        public static string title_pvp_player_info {
        get {
        return Get("title_pvp_player_info", true , 0, true, false, null, null);
                 }
             }
        public static string title_pvp_rank_down {
        get {
        return Get("title_pvp_rank_down", true , 0, true, false, null, null);
                 }
             }
        public static string title_pvp_rank_up {
        get {
        return Get("title_pvp_rank_up", true , 0, true, false, null, null);
                 }
             }
        public static string title_starter_pack {
        get {
        return Get("title_starter_pack", true , 0, true, false, null, null);
                 }
             }
        /// <summary>
        /// These are eight title_upgrade_ keys. title_upgrade_Wingman comes first because its
        /// capital W sorts below every lowercase letter, which puts it ahead of
        /// title_upgrade_drop_chance.
        /// </summary>
        public static string title_upgrade_Wingman {
        get {
        return Get("title_upgrade_Wingman", true , 0, true, false, null, null);
                 }
             }
        public static string title_upgrade_drop_chance {
        get {
        return Get("title_upgrade_drop_chance", true , 0, true, false, null, null);
                 }
             }
        public static string title_upgrade_laser_power {
        get {
        return Get("title_upgrade_laser_power", true , 0, true, false, null, null);
                 }
             }
        public static string title_upgrade_main_weapon {
        get {
        return Get("title_upgrade_main_weapon", true , 0, true, false, null, null);
                 }
             }
        public static string title_upgrade_missile_power {
        get {
        return Get("title_upgrade_missile_power", true , 0, true, false, null, null);
                 }
             }
        public static string title_upgrade_secondary_weapon {
        get {
        return Get("title_upgrade_secondary_weapon", true , 0, true, false, null, null);
                 }
             }
        public static string title_upgrade_super_weapon {
        get {
        return Get("title_upgrade_super_weapon", true , 0, true, false, null, null);
                 }
             }
        public static string title_upgrade_wind_slash_power {
        get {
        return Get("title_upgrade_wind_slash_power", true , 0, true, false, null, null);
                 }
             }
        public static string title_vip_pack {
        get {
        return Get("title_vip_pack", true , 0, true, false, null, null);
                 }
             }
        /// <summary>
        /// tooltip_touch_to_change, like every getter, resolves in the language LocalizationManager
        /// currently has, because overrideLanguage is null. Tooltips in another language need Get
        /// with overrideLanguage set.
        /// </summary>
        public static string tooltip_touch_to_change {
        get {
        return Get("tooltip_touch_to_change", true , 0, true, false, null, null);
                 }
             }
        public static string unequip {
        get {
        return Get("unequip", true , 0, true, false, null, null);
                 }
             }
        public static string unlock {
        get {
        return Get("unlock", true , 0, true, false, null, null);
                 }
             }
        /// <summary>
        /// up_to_master and up_to_vice pair with down_to_member above. They are text lookups and
        /// perform no role change.
        /// </summary>
        public static string up_to_master {
        get {
        return Get("up_to_master", true , 0, true, false, null, null);
                 }
             }
        public static string up_to_vice {
        get {
        return Get("up_to_vice", true , 0, true, false, null, null);
                 }
             }
        public static string upgrade {
        get {
        return Get("upgrade", true , 0, true, false, null, null);
                 }
             }
        public static string user_id {
        get {
        return Get("user_id", true , 0, true, false, null, null);
                 }
             }
        public static string video {
        get {
        return Get("video", true , 0, true, false, null, null);
                 }
             }
        /// <summary>
        /// video_reward and msg_video_reward above are separate terms, one a short label and the
        /// other a message. Each is looked up on its own.
        /// </summary>
        public static string video_reward {
        get {
        return Get("video_reward", true , 0, true, false, null, null);
                 }
             }
        public static string view {
        get {
        return Get("view", true , 0, true, false, null, null);
                 }
             }
        public static string vip_daily_rewards {
        get {
        return Get("vip_daily_rewards", true , 0, true, false, null, null);
                 }
             }
        public static string wait {
        get {
        return Get("wait", true , 0, true, false, null, null);
                 }
             }
        public static string warning {
        get {
        return Get("warning", true , 0, true, false, null, null);
                 }
             }
        public static string watch {
        get {
        return Get("watch", true , 0, true, false, null, null);
                 }
             }
        public static string win {
        get {
        return Get("win", true , 0, true, false, null, null);
                 }
             }
        public static string win_rate {
        get {
        return Get("win_rate", true , 0, true, false, null, null);
                 }
             }
        public static string world {
        get {
        return Get("world", true , 0, true, false, null, null);
                 }
             }
        /// <summary>
        /// x2_gem_today and x2_gold_today begin with x2, where the digit is part of the key text.
        /// They sort after world and before yes by ordinary character order.
        /// </summary>
        public static string x2_gem_today {
        get {
        return Get("x2_gem_today", true , 0, true, false, null, null);
                 }
             }
        public static string x2_gold_today {
        get {
        return Get("x2_gold_today", true , 0, true, false, null, null);
                 }
             }
        /// <summary>
        /// yes ends the sorted run of lowercase keys. It pairs with the no getter further up.
        /// </summary>
        public static string yes {
        get {
        return Get("yes", true , 0, true, false, null, null);
                 }
             }
        /// <summary>
        /// Sits after yes rather than at its sorted place next to Notifi_HaveReceived near the top.
        /// Because every lookup goes by the string literal, where a getter sits has no effect, and
        /// new getters can be added anywhere in the class.
        /// </summary>
        public static string Notifi_HaveReceived_ChangeKey {
        get {
        return Get("Notifi_HaveReceived_ChangeKey", true , 0, true, false, null, null);
                 }
             }
        }
}
