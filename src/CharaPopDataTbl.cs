/*
 * Holds the tables that decide which character type spawns. Init fills 93 rows. Each row is a
 * CharaPopDataLine with an ID, a set level and a list of CharaPopData entries, and each entry
 * gives a label, a relative weight and a cap on how many of that label may exist. LotChara finds
 * the row whose ID matches, totals its weights through RateMax, and draws a random point in that
 * total. It then walks the entries' bands until the point falls inside one, and returns that label
 * only while CharaMgr reports fewer than the entry's cap. GetRate supplies both the total and the
 * band widths, adding a bonus scaled by EquipmentMgr.faucetLV to entries whose weight is the row's
 * lowest and no more than 1. GetNextID steps through the IDs that share one set level in ascending
 * order and wraps to the smallest; both lookups match rows on the ID field rather than the slot
 * index.
 */
using UnityEngine;

public class CharaPopDataTbl : CharaPopDataTblBase
{
    public static void Init() {
            DataTblBase<CharaPopDataLine>.s_Dummy = null;
            // 93 equals the number of SetData calls below, which fill slots 0 through 92, so
            // adding or removing a row means changing this count to match.
            DataTblBase<CharaPopDataLine>.DataArrInit(93);
            // Each call passes a slot index, then the row (ID, set level, entries), then the ID
            // again. In set level 0 the slot and the ID are the same number, so slot 5 holds ID 5.
            DataTblBase<CharaPopDataLine>.SetData(0, new CharaPopDataLine(0, 0, new CharaPopData[]{new CharaPopData(eCharaLabel.TestOyaji, 100.0f, 1)}), 0);
            DataTblBase<CharaPopDataLine>.SetData(1, new CharaPopDataLine(1, 0, new CharaPopData[]{new CharaPopData(eCharaLabel.TestOyaji, 100.0f, 1)}), 1);
            // Weights 50, 25 and 25 give LotChara the bands [0,50), [50,75) and [75,100]. A
            // Random.value of 0.6 makes Lot 60, which lands in the OldMan1 band. No weight here is
            // 1 or less, so GetRate adds no faucet bonus and RateMax is exactly 100.
            DataTblBase<CharaPopDataLine>.SetData(2, new CharaPopDataLine(2, 0, new CharaPopData[]{new CharaPopData(eCharaLabel.TestOyaji, 50.0f, 100), new CharaPopData(eCharaLabel.OldMan1, 25.0f, 100), new CharaPopData(eCharaLabel.OldMan2, 25.0f, 100)}), 2);
            DataTblBase<CharaPopDataLine>.SetData(3, new CharaPopDataLine(3, 0, new CharaPopData[]{new CharaPopData(eCharaLabel.TestOyaji, 34.0f, 100), new CharaPopData(eCharaLabel.OldMan1, 33.0f, 100), new CharaPopData(eCharaLabel.OldMan2, 33.0f, 100)}), 3);
            DataTblBase<CharaPopDataLine>.SetData(4, new CharaPopDataLine(4, 0, new CharaPopData[]{new CharaPopData(eCharaLabel.TestOyaji, 100.0f, 1)}), 4);
            DataTblBase<CharaPopDataLine>.SetData(5, new CharaPopDataLine(5, 0, new CharaPopData[]{new CharaPopData(eCharaLabel.TestOyaji, 50.0f, 100), new CharaPopData(eCharaLabel.OldMan1, 25.0f, 100), new CharaPopData(eCharaLabel.OldMan2, 25.0f, 100)}), 5);
            DataTblBase<CharaPopDataLine>.SetData(6, new CharaPopDataLine(6, 0, new CharaPopData[]{new CharaPopData(eCharaLabel.TestOyaji, 34.0f, 100), new CharaPopData(eCharaLabel.OldMan1, 33.0f, 100), new CharaPopData(eCharaLabel.OldMan2, 33.0f, 100)}), 6);
            DataTblBase<CharaPopDataLine>.SetData(7, new CharaPopDataLine(7, 0, new CharaPopData[]{new CharaPopData(eCharaLabel.TestOyaji, 100.0f, 1)}), 7);
            DataTblBase<CharaPopDataLine>.SetData(8, new CharaPopDataLine(8, 0, new CharaPopData[]{new CharaPopData(eCharaLabel.TestOyaji, 50.0f, 100), new CharaPopData(eCharaLabel.OldMan1, 25.0f, 100), new CharaPopData(eCharaLabel.OldMan2, 25.0f, 100)}), 8);
            DataTblBase<CharaPopDataLine>.SetData(9, new CharaPopDataLine(9, 0, new CharaPopData[]{new CharaPopData(eCharaLabel.TestOyaji, 34.0f, 100), new CharaPopData(eCharaLabel.OldMan1, 33.0f, 100), new CharaPopData(eCharaLabel.OldMan2, 33.0f, 100)}), 9);
            // With a single entry every draw lands on TestBlackOyaji. Once CharaMgr counts 3 of
            // them, LotChara returns TestOyaji instead, because the cap check does not redraw.
            DataTblBase<CharaPopDataLine>.SetData(10, new CharaPopDataLine(10, 0, new CharaPopData[]{new CharaPopData(eCharaLabel.TestBlackOyaji, 100.0f, 3)}), 10);
            DataTblBase<CharaPopDataLine>.SetData(11, new CharaPopDataLine(11, 0, new CharaPopData[]{new CharaPopData(eCharaLabel.TestBlackOyaji, 100.0f, 3)}), 11);
            DataTblBase<CharaPopDataLine>.SetData(12, new CharaPopDataLine(12, 0, new CharaPopData[]{new CharaPopData(eCharaLabel.TestBlackOyaji, 34.0f, 100), new CharaPopData(eCharaLabel.TestOyaji, 22.0f, 100), new CharaPopData(eCharaLabel.OldMan1, 22.0f, 100), new CharaPopData(eCharaLabel.OldMan2, 22.0f, 100)}), 12);
            DataTblBase<CharaPopDataLine>.SetData(13, new CharaPopDataLine(13, 0, new CharaPopData[]{new CharaPopData(eCharaLabel.TestBlackOyaji, 34.0f, 100), new CharaPopData(eCharaLabel.TestOyaji, 22.0f, 100), new CharaPopData(eCharaLabel.OldMan1, 22.0f, 100), new CharaPopData(eCharaLabel.OldMan2, 22.0f, 100)}), 13);
            DataTblBase<CharaPopDataLine>.SetData(14, new CharaPopDataLine(14, 0, new CharaPopData[]{new CharaPopData(eCharaLabel.SumoWrestler, 100.0f, 1)}), 14);
            // SumoWrestler is capped at 2, so while two exist every draw on this row yields
            // TestOyaji.
            DataTblBase<CharaPopDataLine>.SetData(15, new CharaPopDataLine(15, 0, new CharaPopData[]{new CharaPopData(eCharaLabel.SumoWrestler, 100.0f, 2)}), 15);
            DataTblBase<CharaPopDataLine>.SetData(16, new CharaPopDataLine(16, 0, new CharaPopData[]{new CharaPopData(eCharaLabel.SumoWrestler, 50.0f, 2), new CharaPopData(eCharaLabel.TestBlackOyaji, 50.0f, 4)}), 16);
            DataTblBase<CharaPopDataLine>.SetData(17, new CharaPopDataLine(17, 0, new CharaPopData[]{new CharaPopData(eCharaLabel.SumoWrestler, 50.0f, 2), new CharaPopData(eCharaLabel.TestBlackOyaji, 50.0f, 4)}), 17);
            // The cumulative weights 17, 34, 51 and 80 put SumoWrestler in the [80,100] band. A
            // draw there yields TestOyaji once two SumoWrestlers exist, while the other entries
            // allow up to 100.
            DataTblBase<CharaPopDataLine>.SetData(18, new CharaPopDataLine(18, 0, new CharaPopData[]{new CharaPopData(eCharaLabel.TestOyaji, 17.0f, 100), new CharaPopData(eCharaLabel.OldMan1, 17.0f, 100), new CharaPopData(eCharaLabel.OldMan2, 17.0f, 100), new CharaPopData(eCharaLabel.TestBlackOyaji, 29.0f, 100), new CharaPopData(eCharaLabel.SumoWrestler, 20.0f, 2)}), 18);
            DataTblBase<CharaPopDataLine>.SetData(19, new CharaPopDataLine(19, 0, new CharaPopData[]{new CharaPopData(eCharaLabel.TestOyaji, 17.0f, 100), new CharaPopData(eCharaLabel.OldMan1, 17.0f, 100), new CharaPopData(eCharaLabel.OldMan2, 17.0f, 100), new CharaPopData(eCharaLabel.TestBlackOyaji, 29.0f, 100), new CharaPopData(eCharaLabel.SumoWrestler, 20.0f, 2)}), 19);
            DataTblBase<CharaPopDataLine>.SetData(20, new CharaPopDataLine(20, 0, new CharaPopData[]{new CharaPopData(eCharaLabel.Kid, 100.0f, 1)}), 20);
            DataTblBase<CharaPopDataLine>.SetData(21, new CharaPopDataLine(21, 0, new CharaPopData[]{new CharaPopData(eCharaLabel.Kid, 50.0f, 1), new CharaPopData(eCharaLabel.SumoWrestler, 50.0f, 1)}), 21);
            DataTblBase<CharaPopDataLine>.SetData(22, new CharaPopDataLine(22, 0, new CharaPopData[]{new CharaPopData(eCharaLabel.Kid, 50.0f, 1), new CharaPopData(eCharaLabel.TestBlackOyaji, 50.0f, 4)}), 22);
            // Sukunahikona's weight of 1 is the row's lowest and not above 1, so GetRate raises it
            // by FaucetLVBonus times faucetLV. The other three keep 33 each, and RateMax becomes
            // 100 plus that bonus.
            DataTblBase<CharaPopDataLine>.SetData(23, new CharaPopDataLine(23, 0, new CharaPopData[]{new CharaPopData(eCharaLabel.Kid, 33.0f, 1), new CharaPopData(eCharaLabel.SumoWrestler, 33.0f, 2), new CharaPopData(eCharaLabel.TestBlackOyaji, 33.0f, 4), new CharaPopData(eCharaLabel.Sukunahikona, 1.0f, 1)}), 23);
            // From here on the slot index and the ID differ: slot 24 holds ID 100. LotChara and
            // GetNextID match on ID, so callers pass 100, not 24. Set level 1 covers IDs 100
            // through 115.
            DataTblBase<CharaPopDataLine>.SetData(24, new CharaPopDataLine(100, 1, new CharaPopData[]{new CharaPopData(eCharaLabel.TestOyaji, 100.0f, 1)}), 100);
            DataTblBase<CharaPopDataLine>.SetData(25, new CharaPopDataLine(101, 1, new CharaPopData[]{new CharaPopData(eCharaLabel.TestOyaji, 100.0f, 1)}), 101);
            DataTblBase<CharaPopDataLine>.SetData(26, new CharaPopDataLine(102, 1, new CharaPopData[]{new CharaPopData(eCharaLabel.TestBlackOyaji, 100.0f, 1)}), 102);
            DataTblBase<CharaPopDataLine>.SetData(27, new CharaPopDataLine(103, 1, new CharaPopData[]{new CharaPopData(eCharaLabel.TestBlackOyaji, 34.0f, 100), new CharaPopData(eCharaLabel.TestOyaji, 22.0f, 100), new CharaPopData(eCharaLabel.OldMan1, 22.0f, 100), new CharaPopData(eCharaLabel.OldMan2, 22.0f, 100)}), 103);
            DataTblBase<CharaPopDataLine>.SetData(28, new CharaPopDataLine(104, 1, new CharaPopData[]{new CharaPopData(eCharaLabel.TestBlackOyaji, 33.0f, 100), new CharaPopData(eCharaLabel.TestOyaji, 22.0f, 100), new CharaPopData(eCharaLabel.OldMan1, 22.0f, 100), new CharaPopData(eCharaLabel.OldMan2, 22.0f, 100), new CharaPopData(eCharaLabel.Sukunahikona, 1.0f, 1)}), 104);
            DataTblBase<CharaPopDataLine>.SetData(29, new CharaPopDataLine(105, 1, new CharaPopData[]{new CharaPopData(eCharaLabel.Gorilla, 25.0f, 100), new CharaPopData(eCharaLabel.TestOyaji, 25.0f, 100), new CharaPopData(eCharaLabel.OldMan1, 25.0f, 100), new CharaPopData(eCharaLabel.OldMan2, 25.0f, 100)}), 105);
            DataTblBase<CharaPopDataLine>.SetData(30, new CharaPopDataLine(106, 1, new CharaPopData[]{new CharaPopData(eCharaLabel.Kid, 50.0f, 1), new CharaPopData(eCharaLabel.TestBlackOyaji, 50.0f, 4)}), 106);
            DataTblBase<CharaPopDataLine>.SetData(31, new CharaPopDataLine(107, 1, new CharaPopData[]{new CharaPopData(eCharaLabel.Gorilla, 25.0f, 100), new CharaPopData(eCharaLabel.TestOyaji, 19.0f, 100), new CharaPopData(eCharaLabel.OldMan1, 19.0f, 100), new CharaPopData(eCharaLabel.OldMan2, 19.0f, 100), new CharaPopData(eCharaLabel.SumoWrestler, 18.0f, 2)}), 107);
            DataTblBase<CharaPopDataLine>.SetData(32, new CharaPopDataLine(108, 1, new CharaPopData[]{new CharaPopData(eCharaLabel.Kid, 33.0f, 1), new CharaPopData(eCharaLabel.SumoWrestler, 33.0f, 2), new CharaPopData(eCharaLabel.TestBlackOyaji, 33.0f, 4), new CharaPopData(eCharaLabel.Sukunahikona, 1.0f, 1)}), 108);
            DataTblBase<CharaPopDataLine>.SetData(33, new CharaPopDataLine(109, 1, new CharaPopData[]{new CharaPopData(eCharaLabel.Penguin, 100.0f, 1)}), 109);
            // These weights total 101 (34 + 22 + 22 + 22 + 1), not 100. LotChara scales its draw
            // by RateMax, so the bands still cover the whole range and a row's weights need not
            // sum to 100.
            DataTblBase<CharaPopDataLine>.SetData(34, new CharaPopDataLine(110, 1, new CharaPopData[]{new CharaPopData(eCharaLabel.TestOyaji, 100.0f, 1)}), 110);
            DataTblBase<CharaPopDataLine>.SetData(35, new CharaPopDataLine(111, 1, new CharaPopData[]{new CharaPopData(eCharaLabel.Oni, 100.0f, 1)}), 111);
            DataTblBase<CharaPopDataLine>.SetData(36, new CharaPopDataLine(112, 1, new CharaPopData[]{new CharaPopData(eCharaLabel.SumoWrestler, 100.0f, 2)}), 112);
            DataTblBase<CharaPopDataLine>.SetData(37, new CharaPopDataLine(113, 1, new CharaPopData[]{new CharaPopData(eCharaLabel.Penguin, 49.0f, 100), new CharaPopData(eCharaLabel.TestOyaji, 17.0f, 100), new CharaPopData(eCharaLabel.OldMan1, 17.0f, 100), new CharaPopData(eCharaLabel.OldMan2, 17.0f, 100)}), 113);
            DataTblBase<CharaPopDataLine>.SetData(38, new CharaPopDataLine(114, 1, new CharaPopData[]{new CharaPopData(eCharaLabel.Oni, 50.0f, 4), new CharaPopData(eCharaLabel.TestBlackOyaji, 50.0f, 100)}), 114);
            // Both entries are capped at 1, so once one Gorilla and one Kid exist, every draw on
            // this row returns TestOyaji.
            DataTblBase<CharaPopDataLine>.SetData(39, new CharaPopDataLine(115, 1, new CharaPopData[]{new CharaPopData(eCharaLabel.Gorilla, 40.0f, 1), new CharaPopData(eCharaLabel.Kid, 60.0f, 1)}), 115);
            // Set level 2 starts here and covers IDs 200 through 215.
            DataTblBase<CharaPopDataLine>.SetData(40, new CharaPopDataLine(200, 2, new CharaPopData[]{new CharaPopData(eCharaLabel.TestOyaji, 100.0f, 1)}), 200);
            DataTblBase<CharaPopDataLine>.SetData(41, new CharaPopDataLine(201, 2, new CharaPopData[]{new CharaPopData(eCharaLabel.TestOyaji, 100.0f, 1)}), 201);
            DataTblBase<CharaPopDataLine>.SetData(42, new CharaPopDataLine(202, 2, new CharaPopData[]{new CharaPopData(eCharaLabel.TestBlackOyaji, 100.0f, 1)}), 202);
            DataTblBase<CharaPopDataLine>.SetData(43, new CharaPopDataLine(203, 2, new CharaPopData[]{new CharaPopData(eCharaLabel.TestBlackOyaji, 34.0f, 100), new CharaPopData(eCharaLabel.TestOyaji, 22.0f, 100), new CharaPopData(eCharaLabel.OldMan1, 22.0f, 100), new CharaPopData(eCharaLabel.OldMan2, 22.0f, 100), new CharaPopData(eCharaLabel.Sukunahikona, 1.0f, 1)}), 203);
            DataTblBase<CharaPopDataLine>.SetData(44, new CharaPopDataLine(204, 2, new CharaPopData[]{new CharaPopData(eCharaLabel.TestBlackOyaji, 33.0f, 100), new CharaPopData(eCharaLabel.TestOyaji, 22.0f, 100), new CharaPopData(eCharaLabel.OldMan1, 22.0f, 100), new CharaPopData(eCharaLabel.OldMan2, 22.0f, 100), new CharaPopData(eCharaLabel.Sukunahikona, 1.0f, 1)}), 204);
            // Five equal weights of 20 give each label the same one-in-five share while faucetLV
            // is irrelevant, since no weight is 1 or less.
            DataTblBase<CharaPopDataLine>.SetData(45, new CharaPopDataLine(205, 2, new CharaPopData[]{new CharaPopData(eCharaLabel.Roman, 20.0f, 100), new CharaPopData(eCharaLabel.TestBlackOyaji, 20.0f, 100), new CharaPopData(eCharaLabel.TestOyaji, 20.0f, 100), new CharaPopData(eCharaLabel.OldMan1, 20.0f, 100), new CharaPopData(eCharaLabel.OldMan2, 20.0f, 100)}), 205);
            DataTblBase<CharaPopDataLine>.SetData(46, new CharaPopDataLine(206, 2, new CharaPopData[]{new CharaPopData(eCharaLabel.Gladiator, 14.0f, 100), new CharaPopData(eCharaLabel.TestBlackOyaji, 20.0f, 100), new CharaPopData(eCharaLabel.TestOyaji, 22.0f, 100), new CharaPopData(eCharaLabel.OldMan1, 22.0f, 100), new CharaPopData(eCharaLabel.OldMan2, 22.0f, 100)}), 206);
            DataTblBase<CharaPopDataLine>.SetData(47, new CharaPopDataLine(207, 2, new CharaPopData[]{new CharaPopData(eCharaLabel.Roman, 25.0f, 100), new CharaPopData(eCharaLabel.Gladiator, 15.0f, 100), new CharaPopData(eCharaLabel.TestBlackOyaji, 20.0f, 100), new CharaPopData(eCharaLabel.OldMan1, 20.0f, 100), new CharaPopData(eCharaLabel.OldMan2, 20.0f, 100)}), 207);
            DataTblBase<CharaPopDataLine>.SetData(48, new CharaPopDataLine(208, 2, new CharaPopData[]{new CharaPopData(eCharaLabel.Dragon, 20.0f, 1), new CharaPopData(eCharaLabel.TestBlackOyaji, 20.0f, 100), new CharaPopData(eCharaLabel.TestOyaji, 20.0f, 100), new CharaPopData(eCharaLabel.OldMan1, 20.0f, 100), new CharaPopData(eCharaLabel.OldMan2, 20.0f, 100)}), 208);
            DataTblBase<CharaPopDataLine>.SetData(49, new CharaPopDataLine(209, 2, new CharaPopData[]{new CharaPopData(eCharaLabel.Dragon, 20.0f, 1), new CharaPopData(eCharaLabel.Roman, 20.0f, 100), new CharaPopData(eCharaLabel.TestBlackOyaji, 20.0f, 100), new CharaPopData(eCharaLabel.OldMan1, 20.0f, 100), new CharaPopData(eCharaLabel.OldMan2, 20.0f, 100)}), 209);
            DataTblBase<CharaPopDataLine>.SetData(50, new CharaPopDataLine(210, 2, new CharaPopData[]{new CharaPopData(eCharaLabel.Dragon, 20.0f, 1), new CharaPopData(eCharaLabel.Gladiator, 14.0f, 100), new CharaPopData(eCharaLabel.TestBlackOyaji, 22.0f, 100), new CharaPopData(eCharaLabel.OldMan1, 22.0f, 100), new CharaPopData(eCharaLabel.OldMan2, 22.0f, 100)}), 210);
            DataTblBase<CharaPopDataLine>.SetData(51, new CharaPopDataLine(211, 2, new CharaPopData[]{new CharaPopData(eCharaLabel.Dragon, 20.0f, 1), new CharaPopData(eCharaLabel.Roman, 25.0f, 100), new CharaPopData(eCharaLabel.Gladiator, 15.0f, 100), new CharaPopData(eCharaLabel.TestBlackOyaji, 20.0f, 100), new CharaPopData(eCharaLabel.TestOyaji, 20.0f, 100)}), 211);
            DataTblBase<CharaPopDataLine>.SetData(52, new CharaPopDataLine(212, 2, new CharaPopData[]{new CharaPopData(eCharaLabel.Dragon, 40.0f, 2), new CharaPopData(eCharaLabel.Roman, 18.0f, 100), new CharaPopData(eCharaLabel.Gladiator, 12.0f, 100), new CharaPopData(eCharaLabel.TestBlackOyaji, 15.0f, 100), new CharaPopData(eCharaLabel.TestOyaji, 15.0f, 100)}), 212);
            // Caesar's weight of 1 is the only one at or below 1, so it alone takes the faucet
            // bonus, and its share grows from 1 in 100 as faucetLV rises.
            DataTblBase<CharaPopDataLine>.SetData(53, new CharaPopDataLine(213, 2, new CharaPopData[]{new CharaPopData(eCharaLabel.Caesar, 1.0f, 1), new CharaPopData(eCharaLabel.TestOyaji, 33.0f, 100), new CharaPopData(eCharaLabel.OldMan1, 33.0f, 100), new CharaPopData(eCharaLabel.OldMan2, 33.0f, 100)}), 213);
            DataTblBase<CharaPopDataLine>.SetData(54, new CharaPopDataLine(214, 2, new CharaPopData[]{new CharaPopData(eCharaLabel.Roman, 40.0f, 100), new CharaPopData(eCharaLabel.Gladiator, 39.0f, 100), new CharaPopData(eCharaLabel.TestBlackOyaji, 7.0f, 100), new CharaPopData(eCharaLabel.OldMan1, 7.0f, 100), new CharaPopData(eCharaLabel.OldMan2, 7.0f, 100)}), 214);
            DataTblBase<CharaPopDataLine>.SetData(55, new CharaPopDataLine(215, 2, new CharaPopData[]{new CharaPopData(eCharaLabel.Caesar, 1.0f, 1), new CharaPopData(eCharaLabel.Dragon, 40.0f, 2), new CharaPopData(eCharaLabel.Roman, 36.0f, 100), new CharaPopData(eCharaLabel.Gladiator, 23.0f, 100)}), 215);
            // Set level 3 starts here and covers IDs 300 through 315.
            DataTblBase<CharaPopDataLine>.SetData(56, new CharaPopDataLine(300, 3, new CharaPopData[]{new CharaPopData(eCharaLabel.TestOyaji, 100.0f, 1)}), 300);
            DataTblBase<CharaPopDataLine>.SetData(57, new CharaPopDataLine(301, 3, new CharaPopData[]{new CharaPopData(eCharaLabel.TestBlackOyaji, 100.0f, 1)}), 301);
            DataTblBase<CharaPopDataLine>.SetData(58, new CharaPopDataLine(302, 3, new CharaPopData[]{new CharaPopData(eCharaLabel.TestBlackOyaji, 34.0f, 100), new CharaPopData(eCharaLabel.TestOyaji, 22.0f, 100), new CharaPopData(eCharaLabel.OldMan1, 22.0f, 100), new CharaPopData(eCharaLabel.OldMan2, 22.0f, 100), new CharaPopData(eCharaLabel.Sukunahikona, 1.0f, 1)}), 302);
            DataTblBase<CharaPopDataLine>.SetData(59, new CharaPopDataLine(303, 3, new CharaPopData[]{new CharaPopData(eCharaLabel.TestBlackOyaji, 33.0f, 100), new CharaPopData(eCharaLabel.TestOyaji, 22.0f, 100), new CharaPopData(eCharaLabel.OldMan1, 22.0f, 100), new CharaPopData(eCharaLabel.OldMan2, 22.0f, 100), new CharaPopData(eCharaLabel.Sukunahikona, 1.0f, 1)}), 303);
            DataTblBase<CharaPopDataLine>.SetData(60, new CharaPopDataLine(304, 3, new CharaPopData[]{new CharaPopData(eCharaLabel.Sebastian, 20.0f, 100), new CharaPopData(eCharaLabel.TestBlackOyaji, 20.0f, 100), new CharaPopData(eCharaLabel.TestOyaji, 20.0f, 100), new CharaPopData(eCharaLabel.OldMan1, 20.0f, 100), new CharaPopData(eCharaLabel.OldMan2, 20.0f, 100)}), 304);
            DataTblBase<CharaPopDataLine>.SetData(61, new CharaPopDataLine(305, 3, new CharaPopData[]{new CharaPopData(eCharaLabel.Newhalf, 100.0f, 1)}), 305);
            DataTblBase<CharaPopDataLine>.SetData(62, new CharaPopDataLine(306, 3, new CharaPopData[]{new CharaPopData(eCharaLabel.Sebastian, 20.0f, 100), new CharaPopData(eCharaLabel.Newhalf, 20.0f, 1), new CharaPopData(eCharaLabel.TestOyaji, 20.0f, 100), new CharaPopData(eCharaLabel.OldMan1, 20.0f, 100), new CharaPopData(eCharaLabel.OldMan2, 20.0f, 100)}), 306);
            DataTblBase<CharaPopDataLine>.SetData(63, new CharaPopDataLine(307, 3, new CharaPopData[]{new CharaPopData(eCharaLabel.Penguin, 100.0f, 1)}), 307);
            DataTblBase<CharaPopDataLine>.SetData(64, new CharaPopDataLine(308, 3, new CharaPopData[]{new CharaPopData(eCharaLabel.Star, 100.0f, 1)}), 308);
            DataTblBase<CharaPopDataLine>.SetData(65, new CharaPopDataLine(309, 3, new CharaPopData[]{new CharaPopData(eCharaLabel.Sebastian, 20.0f, 100), new CharaPopData(eCharaLabel.Newhalf, 20.0f, 1), new CharaPopData(eCharaLabel.Star, 20.0f, 100), new CharaPopData(eCharaLabel.TestBlackOyaji, 20.0f, 100), new CharaPopData(eCharaLabel.TestOyaji, 20.0f, 100)}), 309);
            DataTblBase<CharaPopDataLine>.SetData(66, new CharaPopDataLine(310, 3, new CharaPopData[]{new CharaPopData(eCharaLabel.Penguin, 49.0f, 100), new CharaPopData(eCharaLabel.Newhalf, 17.0f, 1), new CharaPopData(eCharaLabel.TestBlackOyaji, 17.0f, 100), new CharaPopData(eCharaLabel.TestOyaji, 17.0f, 100)}), 310);
            DataTblBase<CharaPopDataLine>.SetData(67, new CharaPopDataLine(311, 3, new CharaPopData[]{new CharaPopData(eCharaLabel.Afro, 5.0f, 100), new CharaPopData(eCharaLabel.Sebastian, 25.0f, 100), new CharaPopData(eCharaLabel.Newhalf, 25.0f, 1), new CharaPopData(eCharaLabel.Star, 25.0f, 100), new CharaPopData(eCharaLabel.OldMan1, 10.0f, 100), new CharaPopData(eCharaLabel.OldMan2, 10.0f, 100)}), 311);
            DataTblBase<CharaPopDataLine>.SetData(68, new CharaPopDataLine(312, 3, new CharaPopData[]{new CharaPopData(eCharaLabel.SumoWrestler, 100.0f, 2)}), 312);
            DataTblBase<CharaPopDataLine>.SetData(69, new CharaPopDataLine(313, 3, new CharaPopData[]{new CharaPopData(eCharaLabel.Sebastian, 25.0f, 100), new CharaPopData(eCharaLabel.Newhalf, 25.0f, 1), new CharaPopData(eCharaLabel.Star, 25.0f, 100), new CharaPopData(eCharaLabel.SumoWrestler, 25.0f, 2)}), 313);
            DataTblBase<CharaPopDataLine>.SetData(70, new CharaPopDataLine(314, 3, new CharaPopData[]{new CharaPopData(eCharaLabel.TestBlackOyaji, 33.0f, 100), new CharaPopData(eCharaLabel.TestOyaji, 22.0f, 100), new CharaPopData(eCharaLabel.OldMan1, 22.0f, 100), new CharaPopData(eCharaLabel.OldMan2, 22.0f, 100), new CharaPopData(eCharaLabel.Sukunahikona, 1.0f, 1)}), 314);
            DataTblBase<CharaPopDataLine>.SetData(71, new CharaPopDataLine(315, 3, new CharaPopData[]{new CharaPopData(eCharaLabel.Afro, 10.0f, 100), new CharaPopData(eCharaLabel.Sebastian, 25.0f, 100), new CharaPopData(eCharaLabel.Newhalf, 25.0f, 1), new CharaPopData(eCharaLabel.Star, 25.0f, 100), new CharaPopData(eCharaLabel.Penguin, 10.0f, 100), new CharaPopData(eCharaLabel.SumoWrestler, 5.0f, 100)}), 315);
            // Set level 4 starts here and covers IDs 400 through 415.
            DataTblBase<CharaPopDataLine>.SetData(72, new CharaPopDataLine(400, 4, new CharaPopData[]{new CharaPopData(eCharaLabel.TestOyaji, 100.0f, 1)}), 400);
            DataTblBase<CharaPopDataLine>.SetData(73, new CharaPopDataLine(401, 4, new CharaPopData[]{new CharaPopData(eCharaLabel.TestOyaji, 100.0f, 1)}), 401);
            DataTblBase<CharaPopDataLine>.SetData(74, new CharaPopDataLine(402, 4, new CharaPopData[]{new CharaPopData(eCharaLabel.TestBlackOyaji, 100.0f, 1)}), 402);
            DataTblBase<CharaPopDataLine>.SetData(75, new CharaPopDataLine(403, 4, new CharaPopData[]{new CharaPopData(eCharaLabel.TestBlackOyaji, 34.0f, 100), new CharaPopData(eCharaLabel.TestOyaji, 22.0f, 100), new CharaPopData(eCharaLabel.OldMan1, 22.0f, 100), new CharaPopData(eCharaLabel.OldMan2, 22.0f, 100), new CharaPopData(eCharaLabel.Sukunahikona, 1.0f, 1)}), 403);
            DataTblBase<CharaPopDataLine>.SetData(76, new CharaPopDataLine(404, 4, new CharaPopData[]{new CharaPopData(eCharaLabel.TestBlackOyaji, 33.0f, 100), new CharaPopData(eCharaLabel.TestOyaji, 22.0f, 100), new CharaPopData(eCharaLabel.OldMan1, 22.0f, 100), new CharaPopData(eCharaLabel.OldMan2, 22.0f, 100), new CharaPopData(eCharaLabel.Sukunahikona, 1.0f, 1)}), 404);
            DataTblBase<CharaPopDataLine>.SetData(77, new CharaPopDataLine(405, 4, new CharaPopData[]{new CharaPopData(eCharaLabel.Creature, 20.0f, 100), new CharaPopData(eCharaLabel.TestBlackOyaji, 20.0f, 100), new CharaPopData(eCharaLabel.TestOyaji, 20.0f, 100), new CharaPopData(eCharaLabel.OldMan1, 20.0f, 100), new CharaPopData(eCharaLabel.OldMan2, 20.0f, 100)}), 405);
            DataTblBase<CharaPopDataLine>.SetData(78, new CharaPopDataLine(406, 4, new CharaPopData[]{new CharaPopData(eCharaLabel.Creature, 35.0f, 100), new CharaPopData(eCharaLabel.TestBlackOyaji, 30.0f, 100), new CharaPopData(eCharaLabel.TestOyaji, 10.0f, 100), new CharaPopData(eCharaLabel.OldMan1, 10.0f, 100), new CharaPopData(eCharaLabel.OldMan2, 10.0f, 100), new CharaPopData(eCharaLabel.Afro, 5.0f, 100)}), 406);
            DataTblBase<CharaPopDataLine>.SetData(79, new CharaPopDataLine(407, 4, new CharaPopData[]{new CharaPopData(eCharaLabel.Robot, 20.0f, 100), new CharaPopData(eCharaLabel.Creature, 20.0f, 100), new CharaPopData(eCharaLabel.TestOyaji, 20.0f, 100), new CharaPopData(eCharaLabel.OldMan1, 20.0f, 100), new CharaPopData(eCharaLabel.OldMan2, 20.0f, 100)}), 407);
            DataTblBase<CharaPopDataLine>.SetData(80, new CharaPopDataLine(408, 4, new CharaPopData[]{new CharaPopData(eCharaLabel.Robot, 23.0f, 100), new CharaPopData(eCharaLabel.Creature, 23.0f, 100), new CharaPopData(eCharaLabel.TestBlackOyaji, 29.0f, 100), new CharaPopData(eCharaLabel.OldMan1, 10.0f, 100), new CharaPopData(eCharaLabel.OldMan2, 10.0f, 100), new CharaPopData(eCharaLabel.Afro, 5.0f, 100)}), 408);
            DataTblBase<CharaPopDataLine>.SetData(81, new CharaPopDataLine(409, 4, new CharaPopData[]{new CharaPopData(eCharaLabel.Robot, 28.0f, 100), new CharaPopData(eCharaLabel.Creature, 28.0f, 100), new CharaPopData(eCharaLabel.TestBlackOyaji, 11.0f, 100), new CharaPopData(eCharaLabel.TestOyaji, 11.0f, 100), new CharaPopData(eCharaLabel.OldMan1, 11.0f, 100), new CharaPopData(eCharaLabel.OldMan2, 11.0f, 100)}), 409);
            // Alien at 1 is the lowest weight, so only it takes the faucet bonus b, giving bands
            // [0,99) for TestOyaji and [99,100+b] for Alien. TestOyaji's cap of 1 does not limit
            // the fallback: when Alien is capped, LotChara still returns TestOyaji.
            DataTblBase<CharaPopDataLine>.SetData(82, new CharaPopDataLine(410, 4, new CharaPopData[]{new CharaPopData(eCharaLabel.TestOyaji, 99.0f, 1), new CharaPopData(eCharaLabel.Alien, 1.0f, 1)}), 410);
            DataTblBase<CharaPopDataLine>.SetData(83, new CharaPopDataLine(411, 4, new CharaPopData[]{new CharaPopData(eCharaLabel.Dragon, 100.0f, 2)}), 411);
            DataTblBase<CharaPopDataLine>.SetData(84, new CharaPopDataLine(412, 4, new CharaPopData[]{new CharaPopData(eCharaLabel.Dragon, 30.0f, 2), new CharaPopData(eCharaLabel.Robot, 20.0f, 100), new CharaPopData(eCharaLabel.Creature, 20.0f, 100), new CharaPopData(eCharaLabel.TestOyaji, 24.0f, 100), new CharaPopData(eCharaLabel.Afro, 5.0f, 100), new CharaPopData(eCharaLabel.Sukunahikona, 1.0f, 1)}), 412);
            DataTblBase<CharaPopDataLine>.SetData(85, new CharaPopDataLine(413, 4, new CharaPopData[]{new CharaPopData(eCharaLabel.Dragon, 30.0f, 2), new CharaPopData(eCharaLabel.Robot, 20.0f, 100), new CharaPopData(eCharaLabel.Creature, 24.0f, 100), new CharaPopData(eCharaLabel.TestBlackOyaji, 25.0f, 100), new CharaPopData(eCharaLabel.Alien, 1.0f, 1)}), 413);
            DataTblBase<CharaPopDataLine>.SetData(86, new CharaPopDataLine(414, 4, new CharaPopData[]{new CharaPopData(eCharaLabel.Creature, 35.0f, 100), new CharaPopData(eCharaLabel.TestBlackOyaji, 30.0f, 100), new CharaPopData(eCharaLabel.TestOyaji, 10.0f, 100), new CharaPopData(eCharaLabel.OldMan1, 10.0f, 100), new CharaPopData(eCharaLabel.OldMan2, 10.0f, 100), new CharaPopData(eCharaLabel.Afro, 5.0f, 100)}), 414);
            DataTblBase<CharaPopDataLine>.SetData(87, new CharaPopDataLine(415, 4, new CharaPopData[]{new CharaPopData(eCharaLabel.Dragon, 50.0f, 2), new CharaPopData(eCharaLabel.Creature, 13.0f, 100), new CharaPopData(eCharaLabel.Robot, 12.0f, 100), new CharaPopData(eCharaLabel.Penguin, 12.0f, 100), new CharaPopData(eCharaLabel.TestBlackOyaji, 12.0f, 100), new CharaPopData(eCharaLabel.Alien, 1.0f, 1)}), 415);
            // Rows 1000 to 1004 carry set level -1 and form their own cycle in GetNextID, so
            // GetNextID(1004, -1) wraps back to 1000.
            DataTblBase<CharaPopDataLine>.SetData(88, new CharaPopDataLine(1000, -1, new CharaPopData[]{new CharaPopData(eCharaLabel.TestOyaji, 28.0f, 100), new CharaPopData(eCharaLabel.OldMan1, 28.0f, 100), new CharaPopData(eCharaLabel.OldMan2, 28.0f, 100), new CharaPopData(eCharaLabel.TestBlackOyaji, 16.0f, 100)}), 1000);
            DataTblBase<CharaPopDataLine>.SetData(89, new CharaPopDataLine(1001, -1, new CharaPopData[]{new CharaPopData(eCharaLabel.TestOyaji, 25.0f, 100), new CharaPopData(eCharaLabel.OldMan1, 25.0f, 100), new CharaPopData(eCharaLabel.OldMan2, 25.0f, 100), new CharaPopData(eCharaLabel.TestBlackOyaji, 16.0f, 100), new CharaPopData(eCharaLabel.SumoWrestler, 9.0f, 100)}), 1001);
            DataTblBase<CharaPopDataLine>.SetData(90, new CharaPopDataLine(1002, -1, new CharaPopData[]{new CharaPopData(eCharaLabel.TestOyaji, 21.0f, 100), new CharaPopData(eCharaLabel.OldMan1, 21.0f, 100), new CharaPopData(eCharaLabel.OldMan2, 21.0f, 100), new CharaPopData(eCharaLabel.TestBlackOyaji, 17.0f, 100), new CharaPopData(eCharaLabel.SumoWrestler, 12.0f, 100), new CharaPopData(eCharaLabel.Kid, 8.0f, 100)}), 1002);
            DataTblBase<CharaPopDataLine>.SetData(91, new CharaPopDataLine(1003, -1, new CharaPopData[]{new CharaPopData(eCharaLabel.TestOyaji, 36.0f, 100), new CharaPopData(eCharaLabel.TestBlackOyaji, 23.0f, 100), new CharaPopData(eCharaLabel.SumoWrestler, 16.0f, 100), new CharaPopData(eCharaLabel.Roman, 14.0f, 100), new CharaPopData(eCharaLabel.Kid, 11.0f, 100)}), 1003);
            DataTblBase<CharaPopDataLine>.SetData(92, new CharaPopDataLine(1004, -1, new CharaPopData[]{new CharaPopData(eCharaLabel.TestOyaji, 28.0f, 100), new CharaPopData(eCharaLabel.TestBlackOyaji, 24.0f, 100), new CharaPopData(eCharaLabel.SumoWrestler, 16.0f, 100), new CharaPopData(eCharaLabel.Roman, 14.0f, 100), new CharaPopData(eCharaLabel.Kid, 12.0f, 100), new CharaPopData(eCharaLabel.Star, 6.0f, 100)}), 1004);
        }
}

/// <summary>
// キャラ出現データを保持するクラスを束ねるクラス用リスト
/// </summary>
public class CharaPopData
{
    /// <summary>
    /// LotChara returns this label for the entry, and CharaMgr's count for it is what MaxNum is
    /// checked against.
    /// </summary>
    public eCharaLabel		Label;
    /// <summary>
    /// This is a relative weight. GetRate turns it into the width of the entry's band in LotChara,
    /// adding the faucet bonus when it is the row's lowest weight and 1 or less.
    /// </summary>
    public float			Rate;
    /// <summary>
    /// This caps the count CharaMgr reports for Label. LotChara returns the label only while that
    /// count is below MaxNum, so a cap of 1 allows one at a time and a cap of 0 never allows it.
    /// </summary>
    public int				MaxNum;
    /// <summary>
    /// コンストラクタ
    /// </summary>
    public CharaPopData(eCharaLabel label, float rate, int maxNum) {
        Label	= label;
        Rate	= rate;
        MaxNum	= maxNum;
    }
}
/// <summary>
/// One row of the spawn table: an ID that LotChara matches on, a SetLevel that groups rows for
/// GetNextID, and the weighted entries. The row keeps a reference to the array it is given.
/// </summary>
public class CharaPopDataLine {
	//-------- メンバ変数
	public int					ID;
	public int					SetLevel;		// キャラデータセットのレベル
	public CharaPopData[]		Data;			// 出現するキャラの一覧
	/// <summary>
	/// コンストラクタ
	/// </summary>
	public CharaPopDataLine(int id, int setLevel, CharaPopData[] data) {
		ID			= id;
		SetLevel	= setLevel;
		Data		= data;
	}
	//-------- パブリック関数
    /// <summary>
    // レートを取得
    /// </summary>
    public float GetRate(int DataNo) {
		// Returns the band width of entry DataNo. An index outside Data yields 0, so it adds
		// nothing to a sum. The width is the entry's Rate, plus FaucetLVBonus times
		// EquipmentMgr.faucetLV when that Rate equals the row's lowest weight and the lowest
		// weight is 1 or less.
		if( DataNo<0 || Data.Length<=DataNo ) return 0f;
		
		// Starting at 1 instead of at Data[0].Rate caps the minimum at 1. In a row of 50, 25, 25,
		// LowRate stays 1, no entry matches it and no bonus is given. In a row of 33, 33, 33, 1,
		// it is 1 and the last entry matches.
		float LowRate = 1f;
        for (int i = 0; i < Data.Length; i++) {
            if (Data[i].Rate < LowRate) LowRate = Data[i].Rate;
        }
        float result = Data[DataNo].Rate;
		// Exact float equality holds here because the weights are literals and LowRate is either 1
		// or copied from one of them. Every entry tied at the low value gets the bonus, and the
		// result follows faucetLV at the moment of the call.
		if( LowRate==result ) result+=GameValueDefine.FaucetLVBonus* EquipmentMgr.faucetLV;
        return result;
    }
    /// <summary>
    /// RateMax sums GetRate, faucet bonus included, so it spans the same bands LotChara steps
    /// through.
    /// </summary>
    public float RateMax {
        get{
            // Starting from 0 means an empty Data gives a RateMax of 0.
            float max = 0;
            for (int i = 0; i < Data.Length;i++ ) {
                // Each GetRate call rescans Data for the minimum, so the cost grows with the
                // square of the row length; rows here hold at most six entries.
                max += GetRate(i);
            }
            return max;
        }
    }
}

/// <summary>
/// This is the lookup side of the table: both static methods read the inherited s_Data rows and
/// never change them.
/// </summary>
public class CharaPopDataTblBase : DataTblBase<CharaPopDataLine>
{
	public CharaPopDataTblBase() {
	}
	//-------- クラス関数
	/// <summary>
	/// キャラを指定の比率で抽選
	/// </summary>
	public static eCharaLabel LotChara(int ID) {
		// Returns the label drawn from the first row whose ID matches, or TestOyaji when none
		// does. The drawn entry is final: if its label has reached MaxNum, the result is
		// TestOyaji, with no redraw among the other entries.
		for( int i=0; i<s_Data.Length; i++ ) {
			if( ID==s_Data[i].ID ) {
				// Max includes the faucet bonus, so it matches the band widths that GetRate gives
				// in the loop below.
				float Max = s_Data[i].RateMax;
				// Lot lies in [0, Max], and Random.value can return exactly 1. A Lot equal to Max
				// falls in the last band.
				float Lot = Random.value * Max;
				float CurMax = 0;
				for( int j=0; j<s_Data[i].Data.Length; j++ ) {
					// Bands are half-open [CurMax, CurMax + width). For weights 50, 25, 25 and Lot
					// 80: j=0 fails 80<50, j=1 fails 80<75, and j=2 has 75<=80<100 and is chosen.
					if( CurMax<=Lot && ( Lot<(CurMax+s_Data[i].GetRate(j)) || j==s_Data[i].Data.Length-1 ) ) {
                        // The cap is checked against the count CharaMgr currently holds for the
                        // drawn label, not against any count kept by this table.
                        if (EBSingleton<CharaMgr>.GetInstance().GetCharaNum(s_Data[i].Data[j].Label) < s_Data[i].Data[j].MaxNum) {
                            return s_Data[i].Data[j].Label;
                        }else{
                            // TestOyaji is returned even if the row caps TestOyaji itself and that
                            // cap is reached, so this fallback can exceed TestOyaji's MaxNum.
                            return eCharaLabel.TestOyaji;
                        }
					}
					// Advancing by the same GetRate value used in the test keeps the bands
					// contiguous, so the last one ends at Max.
					CurMax += s_Data[i].GetRate(j);
				}
			}
		}
		// Reached when no row has this ID, including the -1 that GetNextID returns on error, and
		// for a matching row whose Data is empty.
		return eCharaLabel.TestOyaji;
	}
	// Staticの関数
	public static int GetNextID(int ID,int SetLevel) {
		// Returns the smallest ID in the given set level that is greater than ID. When none is
		// greater, it returns the smallest ID in that level, so repeated calls cycle through the
		// level in ascending order. At level 1 (IDs 100 to 115), GetNextID(107, 1) gives 108,
		// GetNextID(115, 1) gives 100, and GetNextID(0, 1) gives 100. Here -1 means none found;
		// the table's IDs are all 0 or more.
		int MinID = -1;				// 出現するキャラの最も小さいタイプキャラのデータID
        int NextID = -1;            // 今回のIDの次に大きいデータID
        for (int i = 0; i < s_Data.Length; i++) {
			// Rows of other levels are ignored, so a level 0 ID never follows a level 1 ID.
			if( s_Data[i].SetLevel != SetLevel ) continue;		// セットレベルが異なるので無視
			
            // MinID is tracked over the whole level, not only over IDs above the given one, so the
            // wrap target is known when no larger ID exists.
            if (MinID == -1 || s_Data[i].ID < MinID) MinID = s_Data[i].ID;
			
            // The test is strictly greater, so passing an existing ID returns that same ID only
            // when it is the only one in its level.
            if (ID < s_Data[i].ID) {			// キャラパターンの変更。今回のIDよりも大きい
                if (NextID == -1 || s_Data[i].ID < NextID) NextID = s_Data[i].ID;
            }
        }
		
        if (NextID != -1) return NextID;
		
		// No row has this SetLevel, so the message is logged and -1 is returned. LotChara(-1) then
		// falls through to TestOyaji, since no row has ID -1.
		if( MinID==-1 ) Debug.Log("LotTblError");
		
        return MinID; 
    }
}
