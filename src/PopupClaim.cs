/*
 * Shows up to three reward entries in a popup and, once the player confirms, adds them to the
 * player's stored totals. GetReward must run first: it keeps the list, hides every reward slot,
 * then fills the first three slots with a sprite and, for countable rewards, a quantity label. It
 * also rewinds each slot's tweens and leaves them stopped, and spaces the visible slots around the
 * center. GetRewardConfirm walks the same kept list, starts those tweens, applies each reward
 * through cache and singleton calls, and sends a message per reward. Wait then closes the popup
 * after three real-time seconds; an empty or null list closes it at once.
 */
using com.ootii.Messages;
using DorleNoGame.Tools;
using SkyGameKit;
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;

public class PopupClaim : MonoBehaviour
{
   /// <summary>
   /// These five lists are read at the same slot index (0, 1 or 2), so each needs at least as many
   /// entries as the slots in use, up to three, or the indexer throws.
   /// </summary>
   public List<GameObject> listRewardParticle;
   public List<UISprite> listRewardSprite;
   public List<UILabel> listRewardLabel;
   public List<TweenPosition> listTweenPosition;
   public List<TweenAlpha> listTweenAlpha;
   /// <summary>
   /// Background and title are hidden whenever a reward slot is filled or confirmed, leaving only
   /// the reward slots visible.
   /// </summary>
   public GameObject background;
   public GameObject title;
   private const string COIN_GIFT_SPRITE_NAME = "icon_coin";
   private const string GEM_GIFT_SPRITE_NAME = "icon_daily_quest_gem";
   private const string POWER_UP_GIFT_SPRITE_NAME = "icon_powerup";
   private const string EMP_GIFT_SPRITE_NAME = "icon_dailyquest_enegy";
   private const string LIFE_GIFT_SPRITE_NAME = "icon_life";
   /// <summary>
   /// Plane sprites are picked in GetReward by promo.value 0 to 6 in declaration order, so value 1
   /// uses PLANE2_GIFT_SPRITE_NAME even though its name ends in a different digit.
   /// </summary>
   private const string PLANE1_GIFT_SPRITE_NAME = "hangar_main1";
   private const string PLANE2_GIFT_SPRITE_NAME = "hangar_main3";
   private const string PLANE3_GIFT_SPRITE_NAME = "hangar_main2";
   private const string PLANE4_GIFT_SPRITE_NAME = "hangar_main_xmas_2";
   private const string PLANE5_GIFT_SPRITE_NAME = "hangar_main_xmas_1";
   private const string PLANE6_GIFT_SPRITE_NAME = "hangar_main5";
   private const string PLANE7_GIFT_SPRITE_NAME = "hangar_main4";
   /// <summary>
   /// Drone sprites are picked by promo.value 0 to 4, one constant per value in declaration order.
   /// </summary>
   private const string DRONE1_GIFT_SPRITE_NAME = "hangar_drone_1";
   private const string DRONE2_GIFT_SPRITE_NAME = "hangar_drone_2";
   private const string DRONE3_GIFT_SPRITE_NAME = "hangar_drone_3";
   private const string DRONE4_GIFT_SPRITE_NAME = "hangar_drone_4";
   private const string DRONE5_GIFT_SPRITE_NAME = "hangar_drone_5";
   private const string SUPER_WEAPON_1_GIFT_SPRITE_NAME = "hangar_2ndWp_B";
   private const string SUPER_WEAPON_2_GIFT_SPRITE_NAME = "hangar_2ndWp_S";
   private const string SUPER_WEAPON_3_GIFT_SPRITE_NAME = "hangar_2ndWp_R";
   private const string SUPER_WEAPON_4_GIFT_SPRITE_NAME = "hangar_2ndWp_E";
   /// <summary>
   /// Card sprites are picked by the card key itself, not by value; the value is shown as the card
   /// count.
   /// </summary>
   private const string CARD_A0 = "card_A0";
   private const string CARD_A1 = "card_A1";
   private const string CARD_A2 = "card_A2";
   private const string CARD_A3 = "card_A3";
   private const string CARD_A4 = "card_A4";
   private const string CARD_A5 = "card_A5";
   private const string CARD_D0 = "card_D0";
   private const string CARD_D1 = "card_D1";
   private const string CARD_D2 = "card_D2";
   private const string CARD_D3 = "card_D3";
   private const string CARD_D4 = "card_D4";
   private const string CARD_D5 = "card_D5";
   private const string ITEM_VIP_POINT = "item_VIPpoint";
   private const string ITEM_TICKET = "icon_ticket";
   private const string ITEM_PREMIUM_PACK = "item_premium_pack";

   /// <summary>
   /// Holds the list reference passed to GetReward, not a copy; GetRewardConfirm reads it later, so
   /// a caller that changes the list between the two calls changes what gets credited.
   /// </summary>
   private List<ItemVolumeFalconMail> promotions;
   /// <summary>
   /// Set by the first GetRewardConfirm call and cleared only by GetReward, so rewards are applied
   /// at most once per GetReward call.
   /// </summary>
   private bool clickConfirm;

   /// <summary>
   /// Prepares the popup display only; nothing is credited here, and the slot order set up here is
   /// the order GetRewardConfirm later uses.
   /// </summary>
   public void GetReward(List<ItemVolumeFalconMail> promotions)
   {
      // Clearing the flag here is what lets the next confirm run again for this new list.
      clickConfirm = false;
      this.promotions = promotions;
      if (promotions != null)
      {
         Debug.Log("promotions ! null");
         int index = 0;
         // All slots are hidden first so that a slot left visible by an earlier, longer list does
         // not stay on screen when fewer rewards are shown now.
         for (int i = 0; i < listRewardParticle.Count; i++)
         {
            listRewardParticle[i].SetActive(false);
         }
         foreach (ItemVolumeFalconMail promo in promotions)
         {
            // Only the first three entries get a slot; later entries are skipped without advancing
            // index, so index never goes above 3.
            if (index < 3)
            {
               // Playing forward, rewinding to the start and then disabling leaves the position
               // tween frozen at its start state until GetRewardConfirm enables it again.
               listTweenPosition[index].Play(true);
               listTweenPosition[index].ResetToBeginning();
               listTweenPosition[index].enabled = false;
               // The alpha tween gets the same treatment, so the slot shows at its starting alpha
               // while it waits for confirm.
               listTweenAlpha[index].Play(true);
               listTweenAlpha[index].ResetToBeginning();
               listTweenAlpha[index].enabled = false;
               listRewardParticle[index].SetActive(true);
               background.SetActive(false);
               title.SetActive(false);

               // The key picks the sprite; for countable rewards the value becomes the label text,
               // so a coin entry with value 500 shows the coin icon with "500".
               switch (promo.key)
               {
                  //if key = gold
                  case ItemVolumeFalconMail.TYPE_COIN:
                        listRewardSprite[index].spriteName = COIN_GIFT_SPRITE_NAME;
                        listRewardLabel[index].gameObject.SetActive(true);
                        listRewardLabel[index].text = promo.value.ToString();
                        break;
                  //if key = gem
                  case ItemVolumeFalconMail.TYPE_GEM:
                        listRewardSprite[index].spriteName = GEM_GIFT_SPRITE_NAME;
                        listRewardLabel[index].gameObject.SetActive(true);
                        listRewardLabel[index].text = promo.value.ToString();
                        break;
                  //if key = power up
                  case ItemVolumeFalconMail.TYPE_POWER_UP:
                        listRewardSprite[index].spriteName = POWER_UP_GIFT_SPRITE_NAME;
                        listRewardLabel[index].gameObject.SetActive(true);
                        listRewardLabel[index].text = promo.value.ToString();
                        break;
                  //if key = bomb
                  case ItemVolumeFalconMail.TYPE_NUKE:
                        listRewardSprite[index].spriteName = EMP_GIFT_SPRITE_NAME;
                        listRewardLabel[index].gameObject.SetActive(true);
                        listRewardLabel[index].text = promo.value.ToString();
                        break;
                  //if key = life
                  case ItemVolumeFalconMail.TYPE_LIFE:
                        listRewardSprite[index].spriteName = LIFE_GIFT_SPRITE_NAME;
                        listRewardLabel[index].gameObject.SetActive(true);
                        listRewardLabel[index].text = promo.value.ToString();
                        break;

                  //if key = plane
                  case ItemVolumeFalconMail.TYPE_AIRCRAFT:
                     // For planes the value is a model index rather than an amount, so the label
                     // is hidden; a value outside 0 to 6 keeps whatever sprite the slot had
                     // before.
                     listRewardLabel[index].gameObject.SetActive(false);
                     switch (promo.value)
                     {
                        //if type = plane1
                        case 0:
                           listRewardSprite[index].spriteName = PLANE1_GIFT_SPRITE_NAME;
                           break;
                        //if type = plane2
                        case 1:
                           listRewardSprite[index].spriteName = PLANE2_GIFT_SPRITE_NAME;
                           break;
                        //if type = plane3
                        case 2:
                           listRewardSprite[index].spriteName = PLANE3_GIFT_SPRITE_NAME;
                           break;
                        //if type = plane4
                        case 3:
                           listRewardSprite[index].spriteName = PLANE4_GIFT_SPRITE_NAME;
                           break;
                        //if type = plane5
                        case 4:
                           listRewardSprite[index].spriteName = PLANE5_GIFT_SPRITE_NAME;
                           break;
                        //if type = plane6
                        case 5:
                           listRewardSprite[index].spriteName = PLANE6_GIFT_SPRITE_NAME;
                           break;
                        //if type = plane7
                        case 6:
                           listRewardSprite[index].spriteName = PLANE7_GIFT_SPRITE_NAME;
                           break;
                        default:
                           break;
                     }
                     break;
                  //if key = drone
                  case ItemVolumeFalconMail.TYPE_WINGMAN:
                     // Drones work like planes: value 0 to 4 picks the sprite, the label is
                     // hidden, and any other value leaves the previous sprite in place.
                     listRewardLabel[index].gameObject.SetActive(false);
                     switch (promo.value)
                     {
                        //if type = drone1
                        case 0:
                           listRewardSprite[index].spriteName = DRONE1_GIFT_SPRITE_NAME;
                           break;
                        //if type = drone2
                        case 1:
                           listRewardSprite[index].spriteName = DRONE2_GIFT_SPRITE_NAME;
                           break;
                        //if type = drone3
                        case 2:
                           listRewardSprite[index].spriteName = DRONE3_GIFT_SPRITE_NAME;
                           break;
                        //if type = drone4
                        case 3:
                           listRewardSprite[index].spriteName = DRONE4_GIFT_SPRITE_NAME;
                           break;
                        //if type = drone5
                        case 4:
                           listRewardSprite[index].spriteName = DRONE5_GIFT_SPRITE_NAME;
                           break;
                        default:
                           break;
                     }
                     break;

                  //Item plane general
                  case ItemVolumeFalconMail.ITEM_CARD_PLANE_GENERAL:
                        // Card entries show their card sprite with the value as the card count,
                        // and they switch the label back on in case an earlier plane or drone hid
                        // it.
                        listRewardSprite[index].spriteName = CARD_A0;
                        listRewardLabel[index].gameObject.SetActive(true);
                        listRewardLabel[index].text = promo.value.ToString();
                        break;
                  //Item plane 1
                  case ItemVolumeFalconMail.ITEM_CARD_PLANE_1:
                        listRewardSprite[index].spriteName = CARD_A1;
                        listRewardLabel[index].gameObject.SetActive(true);
                        listRewardLabel[index].text = promo.value.ToString();
                        break;
                  //Item plane 2
                  case ItemVolumeFalconMail.ITEM_CARD_PLANE_2:
                        listRewardSprite[index].spriteName = CARD_A2;
                        listRewardLabel[index].gameObject.SetActive(true);
                        listRewardLabel[index].text = promo.value.ToString();
                        break;
                  //Item plane 3
                  case ItemVolumeFalconMail.ITEM_CARD_PLANE_3:
                        listRewardSprite[index].spriteName = CARD_A3;
                        listRewardLabel[index].gameObject.SetActive(true);
                        listRewardLabel[index].text = promo.value.ToString();
                        break;
                  //Item plane 4
                  case ItemVolumeFalconMail.ITEM_CARD_PLANE_4:
                        listRewardSprite[index].spriteName = CARD_A4;
                        listRewardLabel[index].gameObject.SetActive(true);
                        listRewardLabel[index].text = promo.value.ToString();
                        break;
                  //Item plane 5
                  case ItemVolumeFalconMail.ITEM_CARD_PLANE_5:
                        listRewardSprite[index].spriteName = CARD_A5;
                        listRewardLabel[index].gameObject.SetActive(true);
                        listRewardLabel[index].text = promo.value.ToString();
                        break;
                  //Item drone general
                  case ItemVolumeFalconMail.ITEM_CARD_WINGMAN_GENERAL:
                        listRewardSprite[index].spriteName = CARD_D0;
                        listRewardLabel[index].gameObject.SetActive(true);
                        listRewardLabel[index].text = promo.value.ToString();
                        break;
                  //Item drone 1
                  case ItemVolumeFalconMail.ITEM_CARD_WINGMAN_1:
                        listRewardSprite[index].spriteName = CARD_D1;
                        listRewardLabel[index].gameObject.SetActive(true);
                        listRewardLabel[index].text = promo.value.ToString();
                        break;
                  //Item drone 2
                  case ItemVolumeFalconMail.ITEM_CARD_WINGMAN_2:
                        listRewardSprite[index].spriteName = CARD_D2;
                        listRewardLabel[index].gameObject.SetActive(true);
                        listRewardLabel[index].text = promo.value.ToString();
                        break;
                  //Item drone 3
                  case ItemVolumeFalconMail.ITEM_CARD_WINGMAN_3:
                        listRewardSprite[index].spriteName = CARD_D3;
                        listRewardLabel[index].gameObject.SetActive(true);
                        listRewardLabel[index].text = promo.value.ToString();
                        break;
                  //Item drone 4
                  case ItemVolumeFalconMail.ITEM_CARD_WINGMAN_4:
                        listRewardSprite[index].spriteName = CARD_D4;
                        listRewardLabel[index].gameObject.SetActive(true);
                        listRewardLabel[index].text = promo.value.ToString();
                        break;
                  //Item drone 5
                  case ItemVolumeFalconMail.ITEM_CARD_WINGMAN_5:
                        listRewardSprite[index].spriteName = CARD_D5;
                        listRewardLabel[index].gameObject.SetActive(true);
                        listRewardLabel[index].text = promo.value.ToString();
                        break;

                  //Item vip point
                  case ItemVolumeFalconMail.ITEM_VIP_POINT:
                        // VIP points, tickets and the premium pack also show the value as a count
                        // label.
                        listRewardSprite[index].spriteName = ITEM_VIP_POINT;
                        listRewardLabel[index].gameObject.SetActive(true);
                        listRewardLabel[index].text = promo.value.ToString();
                        break;
                     
                  //Item ticket
                  case ItemVolumeFalconMail.ITEM_Ticket:
                        listRewardSprite[index].spriteName = ITEM_TICKET;
                        listRewardLabel[index].gameObject.SetActive(true);
                        listRewardLabel[index].text = promo.value.ToString();
                        break;

                  //Item Premium Pack
                  case ItemVolumeFalconMail.ITEM_PREMIUM_PACK:
                        listRewardSprite[index].spriteName = ITEM_PREMIUM_PACK;
                        listRewardLabel[index].gameObject.SetActive(true);
                        listRewardLabel[index].text = promo.value.ToString();
                        break;
                     
                  // An unknown key still uses a visible slot and still advances index, but keeps
                  // the sprite and label from the slot's last use.
                  default:
                     break;
               }
               index++;
            }
         }

         // Lays the visible slots out 150 units apart around x = 0: two rewards sit at -75 and 75,
         // three at -150, 0 and 150.
         switch (index)
         {
            case 1:
               listRewardParticle[0].transform.localPosition = Vector3.zero;
               break;
            case 2:
               listRewardParticle[0].transform.localPosition = new Vector3(-75, 0, 0);
               listRewardParticle[1].transform.localPosition = new Vector3(75, 0, 0);
               break;
            case 3:
               listRewardParticle[0].transform.localPosition = new Vector3(-150, 0, 0);
               listRewardParticle[1].transform.localPosition = Vector3.zero;
               listRewardParticle[2].transform.localPosition = new Vector3(150, 0, 0);
               break;
            // A non-null but empty list gives index 0, and the popup is closed right away because
            // there is nothing to show.
            case 0:
               PopupManager.Instance.HideClaimPopup();
               break;
            default:
               break;
         }
      }
      else
      {
         // A null list closes the popup the same way an empty one does.
         Debug.Log("promotions == null");
         PopupManager.Instance.HideClaimPopup();
      }
   }

   /// <summary>
   /// Credits the rewards that GetReward displayed. The entries are taken from the same list in the
   /// same order, so each reward lands on the slot that showed it.
   /// </summary>
   public void GetRewardConfirm()
   {
      // Any call after the first returns here until GetReward runs again, so repeated taps do not
      // credit the same rewards twice.
      if (clickConfirm) return;
      if (!clickConfirm)
      {
         clickConfirm = true;
      }

      if (promotions != null)
      {
         Debug.Log("promotions ! null");
         int index = 0;
         // Only the first three entries are credited, matching the three slots that were shown;
         // any further entries in the list are never applied.
         foreach (ItemVolumeFalconMail promo in promotions)
         {
            if (index < 3)
            {
               Debug.Log("Popup claim ----- key : " + promo.key + " - value : " + promo.value);
               // Enabling the tweens frozen by GetReward starts the slot's move and fade from
               // their start state.
               listTweenPosition[index].enabled = true;
               listTweenAlpha[index].enabled = true;
               background.SetActive(false);
               title.SetActive(false);

               switch (promo.key)
               {
                  // add gold
                  case ItemVolumeFalconMail.TYPE_COIN:
                     // Coins and gems are added only when the PanelCoinGem singleton exists; if it
                     // is missing, the amount is skipped, but the success message below is still
                     // sent.
                     if (SkyGameKit.Singleton<PanelCoinGem>.Instance != null)
                     {
                        SkyGameKit.Singleton<PanelCoinGem>.Instance.AddCoinTop(promo.value, "PvP", "unknown");
                     }
                     break;
                  // add gem
                  case ItemVolumeFalconMail.TYPE_GEM:
                     if (SkyGameKit.Singleton<PanelCoinGem>.Instance != null)
                     {
                        SkyGameKit.Singleton<PanelCoinGem>.Instance.AddGemTop(promo.value, "PvP", "unknown");
                     }
                     break;
                  // add power up
                  case ItemVolumeFalconMail.TYPE_POWER_UP:
                     // Counters are updated by read, add, write: a stored total of 4 power-ups
                     // plus a value of 2 stores 6.
                     CacheGame.SetTotalItemPowerUp(CacheGame.GetTotalItemPowerUp() + promo.value);
                     break;
                  //add nuke
                  case ItemVolumeFalconMail.TYPE_NUKE:
                     CacheGame.SetTotalItemActiveSkill(CacheGame.GetTotalItemActiveSkill() + promo.value);
                     break;
                  //add life
                  case ItemVolumeFalconMail.TYPE_LIFE:
                     CacheGame.SetTotalItemLife(CacheGame.GetTotalItemLife() + promo.value);
                     break;

                  //if type = plane

                  case ItemVolumeFalconMail.TYPE_AIRCRAFT:
                     //if promo.value = 0 => type = plane1
                     CacheGame.SetSpaceShipIsUnlocked(promo.value + 1, 1);
                     // The plane value is zero-based while the ship ids passed here are one-based,
                     // so value 0 unlocks and selects ship 1; claiming a plane therefore also
                     // switches the selection to it.
                     CacheGame.SetSpaceShipUserSelected(promo.value + 1);
                     //Dispatch message
                     MessageDispatcher.SendMessage("OnSelectDeviceItemChange");
                     break;
                  //if type = wingman
                  case ItemVolumeFalconMail.TYPE_WINGMAN:
                     // Same offset for wingmen: value 2 unlocks wingman 3 and makes it the
                     // left-side selection, then sends the same selection-change message.
                     CacheGame.SetWingManIsUnlocked(promo.value + 1, 1);
                     CacheGame.SetWingManLeftUserSelected(promo.value + 1);
                     MessageDispatcher.SendMessage("OnSelectDeviceItemChange");
                     break;

                  //Item plane general
                  case ItemVolumeFalconMail.ITEM_CARD_PLANE_GENERAL:
                     // General plane cards add the value to the shared card count; "PvP" and an
                     // empty string are passed as the extra arguments, as for every card setter
                     // below.
                     ZaltebexCacheGame.SetSpaceShipGeneralCards(ZaltebexCacheGame.GetSpaceShipGeneralCards() + promo.value, "PvP", string.Empty);
                     Debug.Log("ITEM_CARD_PLANE_GENERAL : " + promo.value);
                     break;
                  //Item plane 1
                  case ItemVolumeFalconMail.ITEM_CARD_PLANE_1:
                     // Each plane card key maps to one AircraftTypeEnum member, here BataFD. Its
                     // count is increased by the value, and the member's name is passed as the
                     // last argument.
                     ZaltebexCacheGame.SetSpaceShipCards(AircraftTypeEnum.BataFD, ZaltebexCacheGame.GetSpaceShipCards(AircraftTypeEnum.BataFD) + promo.value, "PvP", string.Empty, AircraftTypeEnum.BataFD.ToString());
                     Debug.Log("ITEM_CARD_PLANE_1 : " + promo.value);
                     break;
                  //Item plane 2
                  case ItemVolumeFalconMail.ITEM_CARD_PLANE_2:
                     ZaltebexCacheGame.SetSpaceShipCards(AircraftTypeEnum.SkyWraith, ZaltebexCacheGame.GetSpaceShipCards(AircraftTypeEnum.SkyWraith) + promo.value, "PvP", string.Empty, AircraftTypeEnum.SkyWraith.ToString());
                     Debug.Log("ITEM_CARD_PLANE_2 : " + promo.value);
                     break;
                  //Item plane 3
                  case ItemVolumeFalconMail.ITEM_CARD_PLANE_3:
                     ZaltebexCacheGame.SetSpaceShipCards(AircraftTypeEnum.FuryOfAres, ZaltebexCacheGame.GetSpaceShipCards(AircraftTypeEnum.FuryOfAres) + promo.value, "PvP", string.Empty, AircraftTypeEnum.FuryOfAres.ToString());
                     Debug.Log("ITEM_CARD_PLANE_3 : " + promo.value);
                     break;
                  //Item plane 4
                  case ItemVolumeFalconMail.ITEM_CARD_PLANE_4:
                     ZaltebexCacheGame.SetSpaceShipCards(AircraftTypeEnum.MacBird, ZaltebexCacheGame.GetSpaceShipCards(AircraftTypeEnum.MacBird) + promo.value, "PvP", string.Empty, AircraftTypeEnum.MacBird.ToString());
                     Debug.Log("ITEM_CARD_PLANE_4 : " + promo.value);
                     break;
                  //Item plane 5
                  case ItemVolumeFalconMail.ITEM_CARD_PLANE_5:
                     ZaltebexCacheGame.SetSpaceShipCards(AircraftTypeEnum.TwilightX, ZaltebexCacheGame.GetSpaceShipCards(AircraftTypeEnum.TwilightX) + promo.value, "PvP", string.Empty, AircraftTypeEnum.TwilightX.ToString());
                     Debug.Log("ITEM_CARD_PLANE_5 : " + promo.value);
                     break;
                  //Item drone general
                  case ItemVolumeFalconMail.ITEM_CARD_WINGMAN_GENERAL:
                     // Wingman cards follow the plane card pattern, with general cards in one
                     // counter and each numbered key tied to one WingmanTypeEnum member.
                     ZaltebexCacheGame.SetWingmanGeneralCards(ZaltebexCacheGame.GetWingmanGeneralCards() + promo.value, "PvP", string.Empty);
                     Debug.Log("ITEM_CARD_WINGMAN_GENERAL : " + promo.value);
                     break;
                  //Item drone 1
                  case ItemVolumeFalconMail.ITEM_CARD_WINGMAN_1:
                     // ITEM_CARD_WINGMAN_1 through 5 map in order to GatlingGun, AutoGatlingGun,
                     // Lazer, DoubleGalting and HomingMissile.
                     ZaltebexCacheGame.SetWingmanCards(WingmanTypeEnum.GatlingGun, ZaltebexCacheGame.GetWingmanCards(WingmanTypeEnum.GatlingGun) + promo.value, "PvP", string.Empty, WingmanTypeEnum.GatlingGun.ToString());
                     Debug.Log("ITEM_CARD_WINGMAN_1 : " + promo.value);
                     break;
                  //Item drone 2
                  case ItemVolumeFalconMail.ITEM_CARD_WINGMAN_2:
                     ZaltebexCacheGame.SetWingmanCards(WingmanTypeEnum.AutoGatlingGun, ZaltebexCacheGame.GetWingmanCards(WingmanTypeEnum.AutoGatlingGun) + promo.value, "PvP", string.Empty, WingmanTypeEnum.AutoGatlingGun.ToString());
                     Debug.Log("ITEM_CARD_WINGMAN_2 : " + promo.value);
                     break;
                  //Item drone 3
                  case ItemVolumeFalconMail.ITEM_CARD_WINGMAN_3:
                     ZaltebexCacheGame.SetWingmanCards(WingmanTypeEnum.Lazer, ZaltebexCacheGame.GetWingmanCards(WingmanTypeEnum.Lazer) + promo.value, "PvP", string.Empty, WingmanTypeEnum.Lazer.ToString());
                     Debug.Log("ITEM_CARD_WINGMAN_3 : " + promo.value);
                     break;
                  //Item drone 4
                  case ItemVolumeFalconMail.ITEM_CARD_WINGMAN_4:
                     ZaltebexCacheGame.SetWingmanCards(WingmanTypeEnum.DoubleGalting, ZaltebexCacheGame.GetWingmanCards(WingmanTypeEnum.DoubleGalting) + promo.value, "PvP", string.Empty, WingmanTypeEnum.DoubleGalting.ToString());
                     Debug.Log("ITEM_CARD_WINGMAN_4 : " + promo.value);
                     break;
                  //Item drone 5
                  case ItemVolumeFalconMail.ITEM_CARD_WINGMAN_5:
                     ZaltebexCacheGame.SetWingmanCards(WingmanTypeEnum.HomingMissile, ZaltebexCacheGame.GetWingmanCards(WingmanTypeEnum.HomingMissile) + promo.value, "PvP", string.Empty, WingmanTypeEnum.HomingMissile.ToString());
                     Debug.Log("ITEM_CARD_WINGMAN_5 : " + promo.value);
                     break;

                  //Item vipPoint
                  case ItemVolumeFalconMail.ITEM_VIP_POINT:
                     // VIP points go straight into a static field on CachePvp rather than through
                     // a setter call like the other rewards.
                     CachePvp.myVipPoint += promo.value;
                     Debug.Log("ITEM_VIP_POINT : " + promo.value);
                     break;
                  //Item ticket
                  case ItemVolumeFalconMail.ITEM_Ticket:
                     // Tickets are added through AddSpinTickets with the value as the amount.
                     ZaltebexCacheGame.AddSpinTickets(promo.value);
                     Debug.Log("ITEM_LUCKY_WHEEL_TICKET : " + promo.value);
                     break;

                  //Premium pack
                  case ItemVolumeFalconMail.ITEM_PREMIUM_PACK:
                     // The premium pack ignores the value except in the log. The expiry is set to
                     // seven days after the current local time and replaces any expiry already
                     // stored, so a claim at noon expires at noon seven days later.
                     ZaltebexCacheGame.SetAlreadyPurchasePremiumPack(true);
                     ZaltebexCacheGame.SetPremiumPackExpiredTime(DateTime.Now.AddDays(7));
                     Debug.Log("ITEM_PREMIUM_PACK : " + promo.value);
                     break;

                  default:
                     break;
               }
               // One OnRewardSuccessed message is sent per applied reward, carrying this
               // component, the key and the value with no delay. It is sent for unknown keys too,
               // since it sits after the switch.
               MessageDispatcher.SendMessage(this, promo.key, "OnRewardSuccessed", promo.value, 0f);
               index++;
            }
         }
         Debug.Log("cnt : " + index);

         // An empty list credits nothing and closes the popup at once; otherwise the close is
         // delayed by Wait.
         if (index == 0)
         {
            PopupManager.Instance.HideClaimPopup();
         }
         if (index != 0)
         {
            StartCoroutine(Wait());
         }
      }
      else
      {
         Debug.Log("promotions == null");
         PopupManager.Instance.HideClaimPopup();
      }
   }

   /// <summary>
   /// Waits in unscaled real time, so Time.timeScale does not lengthen or freeze the three-second
   /// delay. If this GameObject is deactivated first, Unity stops the coroutine and this close call
   /// never runs.
   /// </summary>
   IEnumerator Wait()
   {
      yield return new WaitForSecondsRealtime(3);
      PopupManager.Instance.HideClaimPopup();
   }
}
