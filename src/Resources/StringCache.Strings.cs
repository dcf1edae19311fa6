/*
 * Returns numbered strings 350 to 700 on demand, each through its own parameterless static
 * accessor. Every accessor here follows one shape: it reads the shared Cache at its own number,
 * returns that entry when it is not null, and otherwise returns whatever Decode produces for the
 * same number, a start value and a length value. The only state these methods touch is Cache, and
 * each reads only its own slot, so they can be called in any order and none needs another to run
 * first. For most entries the start equals the previous entry's start plus its length, so together
 * they walk one contiguous run, with a few entries read from a second run.
 */
namespace Resources {
	internal partial class StringCache {
		/// <summary>
		/// The pattern is read-through: Cache[350] is checked first and Decode runs only when that
		/// slot is null. Nothing in this method writes to Cache, so whether a later call skips
		/// Decode depends on Decode or other code filling the slot.
		/// </summary>
		public static string GetString350() {
			// The first argument of Decode repeats the cache index, 350. The second and third act
			// as a start and a count. For example, 9145 plus 94 gives 9239, which is exactly where
			// GetString351 starts, so no span is shared or skipped between neighbours.
			return Cache[350] ?? Decode(350, 9145, 94);
		}
		/// <summary>
		/// The ?? operator only reacts to null. Any non-null value already stored at Cache[351],
		/// whatever its content, is returned unchanged and Decode is not called.
		/// </summary>
		public static string GetString351() {
			// The chaining continues here: 9239 plus 22 is 9261, the start used by GetString352.
			// Any change to a start or length in this run has to be matched by the neighbouring
			// entries so the spans stay end to end.
			return Cache[351] ?? Decode(351, 9239, 22);
		}
		public static string GetString352() {
			return Cache[352] ?? Decode(352, 9261, 9);
		}
		/// <summary>
		/// Entries 353 and 354 are short (6 and 9) and still chain: 9270 plus 6 is 9276, the next
		/// start.
		/// </summary>
		public static string GetString353() {
			return Cache[353] ?? Decode(353, 9270, 6);
		}
		public static string GetString354() {
			return Cache[354] ?? Decode(354, 9276, 9);
		}
		public static string GetString355() {
			return Cache[355] ?? Decode(355, 9285, 27);
		}
		public static string GetString356() {
			return Cache[356] ?? Decode(356, 9312, 8);
		}
		public static string GetString357() {
			return Cache[357] ?? Decode(357, 9320, 6);
		}
		public static string GetString358() {
			return Cache[358] ?? Decode(358, 9326, 22);
		}
		public static string GetString359() {
			return Cache[359] ?? Decode(359, 9348, 31);
		}
		public static string GetString360() {
			return Cache[360] ?? Decode(360, 9379, 76);
		}
		public static string GetString361() {
			return Cache[361] ?? Decode(361, 9455, 27);
		}
		/// <summary>
		/// Entry 362 is one of the longest spans in this group at 199. Its start 9482 plus 199
		/// gives 9681, where GetString363 begins, so long entries follow the same chaining rule as
		/// short ones.
		/// </summary>
		public static string GetString362() {
			return Cache[362] ?? Decode(362, 9482, 199);
		}
		public static string GetString363() {
			return Cache[363] ?? Decode(363, 9681, 12);
		}
		public static string GetString364() {
			return Cache[364] ?? Decode(364, 9693, 14);
		}
		public static string GetString365() {
			return Cache[365] ?? Decode(365, 9707, 12);
		}
		public static string GetString366() {
			return Cache[366] ?? Decode(366, 9719, 9);
		}
		public static string GetString367() {
			return Cache[367] ?? Decode(367, 9728, 85);
		}
		public static string GetString368() {
			return Cache[368] ?? Decode(368, 9813, 21);
		}
		public static string GetString369() {
			return Cache[369] ?? Decode(369, 9834, 46);
		}
		public static string GetString370() {
			return Cache[370] ?? Decode(370, 9880, 7);
		}
		public static string GetString371() {
			return Cache[371] ?? Decode(371, 9887, 4);
		}
		public static string GetString372() {
			return Cache[372] ?? Decode(372, 9891, 4);
		}
		/// <summary>
		/// Entries 373 and 374 both have length 3. Their starts 9895 and 9898 differ by exactly
		/// that length, and 9898 plus 3 gives 9901 for entry 375.
		/// </summary>
		public static string GetString373() {
			return Cache[373] ?? Decode(373, 9895, 3);
		}
		public static string GetString374() {
			return Cache[374] ?? Decode(374, 9898, 3);
		}
		public static string GetString375() {
			return Cache[375] ?? Decode(375, 9901, 7);
		}
		public static string GetString376() {
			return Cache[376] ?? Decode(376, 9908, 7);
		}
		public static string GetString377() {
			return Cache[377] ?? Decode(377, 9915, 4);
		}
		public static string GetString378() {
			return Cache[378] ?? Decode(378, 9919, 4);
		}
		public static string GetString379() {
			return Cache[379] ?? Decode(379, 9923, 6);
		}
		public static string GetString380() {
			return Cache[380] ?? Decode(380, 9929, 6);
		}
		public static string GetString381() {
			return Cache[381] ?? Decode(381, 9935, 6);
		}
		public static string GetString382() {
			return Cache[382] ?? Decode(382, 9941, 6);
		}
		public static string GetString383() {
			return Cache[383] ?? Decode(383, 9947, 5);
		}
		public static string GetString384() {
			return Cache[384] ?? Decode(384, 9952, 5);
		}
		public static string GetString385() {
			return Cache[385] ?? Decode(385, 9957, 4);
		}
		public static string GetString386() {
			return Cache[386] ?? Decode(386, 9961, 4);
		}
		public static string GetString387() {
			return Cache[387] ?? Decode(387, 9965, 4);
		}
		public static string GetString388() {
			return Cache[388] ?? Decode(388, 9969, 4);
		}
		public static string GetString389() {
			return Cache[389] ?? Decode(389, 9973, 6);
		}
		public static string GetString390() {
			return Cache[390] ?? Decode(390, 9979, 6);
		}
		public static string GetString391() {
			return Cache[391] ?? Decode(391, 9985, 4);
		}
		public static string GetString392() {
			return Cache[392] ?? Decode(392, 9989, 4);
		}
		/// <summary>
		/// The starts pass 10000 here: 9993 plus 16 is 10009, the start of GetString394. The
		/// numbers are plain ints, so crossing into five digits changes nothing in how the call is
		/// made.
		/// </summary>
		public static string GetString393() {
			return Cache[393] ?? Decode(393, 9993, 16);
		}
		public static string GetString394() {
			return Cache[394] ?? Decode(394, 10009, 17);
		}
		public static string GetString395() {
			return Cache[395] ?? Decode(395, 10026, 20);
		}
		public static string GetString396() {
			return Cache[396] ?? Decode(396, 10046, 17);
		}
		public static string GetString397() {
			return Cache[397] ?? Decode(397, 10063, 15);
		}
		public static string GetString398() {
			return Cache[398] ?? Decode(398, 10078, 17);
		}
		public static string GetString399() {
			return Cache[399] ?? Decode(399, 10095, 7);
		}
		public static string GetString400() {
			return Cache[400] ?? Decode(400, 10102, 7);
		}
		public static string GetString401() {
			return Cache[401] ?? Decode(401, 10109, 17);
		}
		public static string GetString402() {
			return Cache[402] ?? Decode(402, 10126, 7);
		}
		public static string GetString403() {
			return Cache[403] ?? Decode(403, 10133, 13);
		}
		public static string GetString404() {
			return Cache[404] ?? Decode(404, 10146, 11);
		}
		public static string GetString405() {
			return Cache[405] ?? Decode(405, 10157, 10);
		}
		public static string GetString406() {
			return Cache[406] ?? Decode(406, 10167, 12);
		}
		public static string GetString407() {
			return Cache[407] ?? Decode(407, 10179, 5);
		}
		public static string GetString408() {
			return Cache[408] ?? Decode(408, 10184, 5);
		}
		public static string GetString409() {
			return Cache[409] ?? Decode(409, 10189, 9);
		}
		public static string GetString410() {
			return Cache[410] ?? Decode(410, 10198, 8);
		}
		public static string GetString411() {
			return Cache[411] ?? Decode(411, 10206, 12);
		}
		public static string GetString412() {
			return Cache[412] ?? Decode(412, 10218, 6);
		}
		public static string GetString413() {
			return Cache[413] ?? Decode(413, 10224, 9);
		}
		public static string GetString414() {
			return Cache[414] ?? Decode(414, 10233, 13);
		}
		public static string GetString415() {
			return Cache[415] ?? Decode(415, 10246, 15);
		}
		public static string GetString416() {
			return Cache[416] ?? Decode(416, 10261, 64);
		}
		public static string GetString417() {
			return Cache[417] ?? Decode(417, 10325, 23);
		}
		public static string GetString418() {
			return Cache[418] ?? Decode(418, 10348, 5);
		}
		public static string GetString419() {
			return Cache[419] ?? Decode(419, 10353, 26);
		}
		public static string GetString420() {
			return Cache[420] ?? Decode(420, 10379, 4);
		}
		public static string GetString421() {
			return Cache[421] ?? Decode(421, 10383, 22);
		}
		public static string GetString422() {
			return Cache[422] ?? Decode(422, 10405, 4);
		}
		public static string GetString423() {
			return Cache[423] ?? Decode(423, 10409, 31);
		}
		public static string GetString424() {
			return Cache[424] ?? Decode(424, 10440, 6);
		}
		public static string GetString425() {
			return Cache[425] ?? Decode(425, 10446, 6);
		}
		public static string GetString426() {
			return Cache[426] ?? Decode(426, 10452, 5);
		}
		public static string GetString427() {
			return Cache[427] ?? Decode(427, 10457, 6);
		}
		public static string GetString428() {
			return Cache[428] ?? Decode(428, 10463, 7);
		}
		public static string GetString429() {
			return Cache[429] ?? Decode(429, 10470, 7);
		}
		/// <summary>
		/// Entry 430 has length 2, one of the shortest spans. 10477 plus 2 gives 10479, the start
		/// of GetString431.
		/// </summary>
		public static string GetString430() {
			return Cache[430] ?? Decode(430, 10477, 2);
		}
		public static string GetString431() {
			return Cache[431] ?? Decode(431, 10479, 3);
		}
		public static string GetString432() {
			return Cache[432] ?? Decode(432, 10482, 3);
		}
		public static string GetString433() {
			return Cache[433] ?? Decode(433, 10485, 8);
		}
		public static string GetString434() {
			return Cache[434] ?? Decode(434, 10493, 5);
		}
		public static string GetString435() {
			return Cache[435] ?? Decode(435, 10498, 8);
		}
		public static string GetString436() {
			return Cache[436] ?? Decode(436, 10506, 8);
		}
		public static string GetString437() {
			return Cache[437] ?? Decode(437, 10514, 7);
		}
		public static string GetString438() {
			return Cache[438] ?? Decode(438, 10521, 7);
		}
		/// <summary>
		/// Entries 439 through 443 all have length 36, so their starts step by 36 each: 10528,
		/// 10564, 10600, 10636 and 10672. The run ends at 10708, where GetString444 begins.
		/// </summary>
		public static string GetString439() {
			return Cache[439] ?? Decode(439, 10528, 36);
		}
		public static string GetString440() {
			return Cache[440] ?? Decode(440, 10564, 36);
		}
		public static string GetString441() {
			return Cache[441] ?? Decode(441, 10600, 36);
		}
		public static string GetString442() {
			return Cache[442] ?? Decode(442, 10636, 36);
		}
		public static string GetString443() {
			return Cache[443] ?? Decode(443, 10672, 36);
		}
		/// <summary>
		/// After the equal-length block, lengths vary again. 10708 plus 20 is 10728, the start of
		/// GetString445.
		/// </summary>
		public static string GetString444() {
			return Cache[444] ?? Decode(444, 10708, 20);
		}
		public static string GetString445() {
			return Cache[445] ?? Decode(445, 10728, 16);
		}
		public static string GetString446() {
			return Cache[446] ?? Decode(446, 10744, 14);
		}
		public static string GetString447() {
			return Cache[447] ?? Decode(447, 10758, 19);
		}
		public static string GetString448() {
			return Cache[448] ?? Decode(448, 10777, 20);
		}
		public static string GetString449() {
			return Cache[449] ?? Decode(449, 10797, 21);
		}
		public static string GetString450() {
			return Cache[450] ?? Decode(450, 10818, 13);
		}
		public static string GetString451() {
			return Cache[451] ?? Decode(451, 10831, 22);
		}
		public static string GetString452() {
			return Cache[452] ?? Decode(452, 10853, 20);
		}
		public static string GetString453() {
			return Cache[453] ?? Decode(453, 10873, 21);
		}
		public static string GetString454() {
			return Cache[454] ?? Decode(454, 10894, 24);
		}
		public static string GetString455() {
			return Cache[455] ?? Decode(455, 10918, 22);
		}
		public static string GetString456() {
			return Cache[456] ?? Decode(456, 10940, 23);
		}
		public static string GetString457() {
			return Cache[457] ?? Decode(457, 10963, 21);
		}
		public static string GetString458() {
			return Cache[458] ?? Decode(458, 10984, 19);
		}
		public static string GetString459() {
			return Cache[459] ?? Decode(459, 11003, 20);
		}
		public static string GetString460() {
			return Cache[460] ?? Decode(460, 11023, 20);
		}
		public static string GetString461() {
			return Cache[461] ?? Decode(461, 11043, 23);
		}
		public static string GetString462() {
			return Cache[462] ?? Decode(462, 11066, 24);
		}
		public static string GetString463() {
			return Cache[463] ?? Decode(463, 11090, 19);
		}
		public static string GetString464() {
			return Cache[464] ?? Decode(464, 11109, 18);
		}
		public static string GetString465() {
			return Cache[465] ?? Decode(465, 11127, 16);
		}
		public static string GetString466() {
			return Cache[466] ?? Decode(466, 11143, 21);
		}
		public static string GetString467() {
			return Cache[467] ?? Decode(467, 11164, 18);
		}
		public static string GetString468() {
			return Cache[468] ?? Decode(468, 11182, 19);
		}
		public static string GetString469() {
			return Cache[469] ?? Decode(469, 11201, 19);
		}
		public static string GetString470() {
			return Cache[470] ?? Decode(470, 11220, 18);
		}
		public static string GetString471() {
			return Cache[471] ?? Decode(471, 11238, 9);
		}
		public static string GetString472() {
			return Cache[472] ?? Decode(472, 11247, 7);
		}
		public static string GetString473() {
			return Cache[473] ?? Decode(473, 11254, 14);
		}
		public static string GetString474() {
			return Cache[474] ?? Decode(474, 11268, 15);
		}
		public static string GetString475() {
			return Cache[475] ?? Decode(475, 11283, 9);
		}
		public static string GetString476() {
			return Cache[476] ?? Decode(476, 11292, 16);
		}
		public static string GetString477() {
			return Cache[477] ?? Decode(477, 11308, 5);
		}
		public static string GetString478() {
			return Cache[478] ?? Decode(478, 11313, 4);
		}
		public static string GetString479() {
			return Cache[479] ?? Decode(479, 11317, 16);
		}
		/// <summary>
		/// Entry 480 spans a single unit. 11333 plus 1 gives 11334, the start of GetString481, so
		/// even a length of 1 keeps the run unbroken.
		/// </summary>
		public static string GetString480() {
			return Cache[480] ?? Decode(480, 11333, 1);
		}
		public static string GetString481() {
			return Cache[481] ?? Decode(481, 11334, 8);
		}
		public static string GetString482() {
			return Cache[482] ?? Decode(482, 11342, 2);
		}
		public static string GetString483() {
			return Cache[483] ?? Decode(483, 11344, 3);
		}
		public static string GetString484() {
			return Cache[484] ?? Decode(484, 11347, 7);
		}
		public static string GetString485() {
			return Cache[485] ?? Decode(485, 11354, 11);
		}
		public static string GetString486() {
			return Cache[486] ?? Decode(486, 11365, 8);
		}
		public static string GetString487() {
			return Cache[487] ?? Decode(487, 11373, 8);
		}
		public static string GetString488() {
			return Cache[488] ?? Decode(488, 11381, 5);
		}
		public static string GetString489() {
			return Cache[489] ?? Decode(489, 11386, 12);
		}
		public static string GetString490() {
			return Cache[490] ?? Decode(490, 11398, 3);
		}
		public static string GetString491() {
			return Cache[491] ?? Decode(491, 11401, 9);
		}
		public static string GetString492() {
			return Cache[492] ?? Decode(492, 11410, 3);
		}
		public static string GetString493() {
			return Cache[493] ?? Decode(493, 11413, 9);
		}
		/// <summary>
		/// Entry 494 is another length-1 span. 11422 plus 1 is 11423, where GetString495 starts.
		/// </summary>
		public static string GetString494() {
			return Cache[494] ?? Decode(494, 11422, 1);
		}
		public static string GetString495() {
			return Cache[495] ?? Decode(495, 11423, 8);
		}
		public static string GetString496() {
			return Cache[496] ?? Decode(496, 11431, 15);
		}
		public static string GetString497() {
			return Cache[497] ?? Decode(497, 11446, 7);
		}
		public static string GetString498() {
			return Cache[498] ?? Decode(498, 11453, 14);
		}
		public static string GetString499() {
			return Cache[499] ?? Decode(499, 11467, 5);
		}
		/// <summary>
		/// 11472 plus 18 is 11490, the start used by GetString501. Each accessor hardcodes its
		/// numbers, so shifting one span means editing every later literal in the run.
		/// </summary>
		public static string GetString500() {
			return Cache[500] ?? Decode(500, 11472, 18);
		}
		public static string GetString501() {
			return Cache[501] ?? Decode(501, 11490, 24);
		}
		public static string GetString502() {
			return Cache[502] ?? Decode(502, 11514, 9);
		}
		public static string GetString503() {
			return Cache[503] ?? Decode(503, 11523, 4);
		}
		public static string GetString504() {
			return Cache[504] ?? Decode(504, 11527, 16);
		}
		public static string GetString505() {
			return Cache[505] ?? Decode(505, 11543, 9);
		}
		public static string GetString506() {
			return Cache[506] ?? Decode(506, 11552, 6);
		}
		public static string GetString507() {
			return Cache[507] ?? Decode(507, 11558, 9);
		}
		public static string GetString508() {
			return Cache[508] ?? Decode(508, 11567, 2);
		}
		public static string GetString509() {
			return Cache[509] ?? Decode(509, 11569, 9);
		}
		public static string GetString510() {
			return Cache[510] ?? Decode(510, 11578, 12);
		}
		public static string GetString511() {
			return Cache[511] ?? Decode(511, 11590, 11);
		}
		public static string GetString512() {
			return Cache[512] ?? Decode(512, 11601, 12);
		}
		public static string GetString513() {
			return Cache[513] ?? Decode(513, 11613, 27);
		}
		public static string GetString514() {
			return Cache[514] ?? Decode(514, 11640, 12);
		}
		public static string GetString515() {
			return Cache[515] ?? Decode(515, 11652, 10);
		}
		public static string GetString516() {
			return Cache[516] ?? Decode(516, 11662, 4);
		}
		public static string GetString517() {
			return Cache[517] ?? Decode(517, 11666, 7);
		}
		public static string GetString518() {
			return Cache[518] ?? Decode(518, 11673, 4);
		}
		public static string GetString519() {
			return Cache[519] ?? Decode(519, 11677, 36);
		}
		/// <summary>
		/// Entry 520 is among the longest spans here at 220. 11713 plus 220 gives 11933, the start
		/// of GetString521.
		/// </summary>
		public static string GetString520() {
			return Cache[520] ?? Decode(520, 11713, 220);
		}
		public static string GetString521() {
			return Cache[521] ?? Decode(521, 11933, 20);
		}
		public static string GetString522() {
			return Cache[522] ?? Decode(522, 11953, 9);
		}
		public static string GetString523() {
			return Cache[523] ?? Decode(523, 11962, 36);
		}
		public static string GetString524() {
			return Cache[524] ?? Decode(524, 11998, 13);
		}
		public static string GetString525() {
			return Cache[525] ?? Decode(525, 12011, 16);
		}
		public static string GetString526() {
			return Cache[526] ?? Decode(526, 12027, 20);
		}
		public static string GetString527() {
			return Cache[527] ?? Decode(527, 12047, 72);
		}
		public static string GetString528() {
			return Cache[528] ?? Decode(528, 12119, 26);
		}
		public static string GetString529() {
			return Cache[529] ?? Decode(529, 12145, 50);
		}
		public static string GetString530() {
			return Cache[530] ?? Decode(530, 12195, 8);
		}
		public static string GetString531() {
			return Cache[531] ?? Decode(531, 12203, 14);
		}
		public static string GetString532() {
			return Cache[532] ?? Decode(532, 12217, 15);
		}
		public static string GetString533() {
			return Cache[533] ?? Decode(533, 12232, 13);
		}
		/// <summary>
		/// Entry 534 has length 81. 12245 plus 81 is 12326, which is where GetString535 starts.
		/// </summary>
		public static string GetString534() {
			return Cache[534] ?? Decode(534, 12245, 81);
		}
		public static string GetString535() {
			return Cache[535] ?? Decode(535, 12326, 49);
		}
		public static string GetString536() {
			return Cache[536] ?? Decode(536, 12375, 30);
		}
		public static string GetString537() {
			return Cache[537] ?? Decode(537, 12405, 16);
		}
		public static string GetString538() {
			return Cache[538] ?? Decode(538, 12421, 22);
		}
		public static string GetString539() {
			return Cache[539] ?? Decode(539, 12443, 10);
		}
		public static string GetString540() {
			return Cache[540] ?? Decode(540, 12453, 14);
		}
		public static string GetString541() {
			return Cache[541] ?? Decode(541, 12467, 15);
		}
		public static string GetString542() {
			return Cache[542] ?? Decode(542, 12482, 30);
		}
		public static string GetString543() {
			return Cache[543] ?? Decode(543, 12512, 28);
		}
		public static string GetString544() {
			return Cache[544] ?? Decode(544, 12540, 28);
		}
		public static string GetString545() {
			return Cache[545] ?? Decode(545, 12568, 26);
		}
		public static string GetString546() {
			return Cache[546] ?? Decode(546, 12594, 50);
		}
		public static string GetString547() {
			return Cache[547] ?? Decode(547, 12644, 27);
		}
		public static string GetString548() {
			return Cache[548] ?? Decode(548, 12671, 3);
		}
		public static string GetString549() {
			return Cache[549] ?? Decode(549, 12674, 5);
		}
		public static string GetString550() {
			return Cache[550] ?? Decode(550, 12679, 20);
		}
		public static string GetString551() {
			return Cache[551] ?? Decode(551, 12699, 13);
		}
		public static string GetString552() {
			return Cache[552] ?? Decode(552, 12712, 25);
		}
		public static string GetString553() {
			return Cache[553] ?? Decode(553, 12737, 18);
		}
		public static string GetString554() {
			return Cache[554] ?? Decode(554, 12755, 15);
		}
		public static string GetString555() {
			return Cache[555] ?? Decode(555, 12770, 3);
		}
		/// <summary>
		/// Entry 556 covers 194 units. 12773 plus 194 gives 12967, the start of GetString557, and
		/// entry 558 then starts at 12970 after a 3-unit span.
		/// </summary>
		public static string GetString556() {
			return Cache[556] ?? Decode(556, 12773, 194);
		}
		public static string GetString557() {
			return Cache[557] ?? Decode(557, 12967, 3);
		}
		public static string GetString558() {
			return Cache[558] ?? Decode(558, 12970, 106);
		}
		public static string GetString559() {
			return Cache[559] ?? Decode(559, 13076, 16);
		}
		public static string GetString560() {
			return Cache[560] ?? Decode(560, 13092, 46);
		}
		public static string GetString561() {
			return Cache[561] ?? Decode(561, 13138, 33);
		}
		public static string GetString562() {
			return Cache[562] ?? Decode(562, 13171, 14);
		}
		public static string GetString563() {
			return Cache[563] ?? Decode(563, 13185, 51);
		}
		/// <summary>
		/// Entry 564 has length 1. 13236 plus 1 gives 13237, the start of GetString565.
		/// </summary>
		public static string GetString564() {
			return Cache[564] ?? Decode(564, 13236, 1);
		}
		public static string GetString565() {
			return Cache[565] ?? Decode(565, 13237, 5);
		}
		public static string GetString566() {
			return Cache[566] ?? Decode(566, 13242, 2);
		}
		public static string GetString567() {
			return Cache[567] ?? Decode(567, 13244, 17);
		}
		public static string GetString568() {
			return Cache[568] ?? Decode(568, 13261, 54);
		}
		public static string GetString569() {
			return Cache[569] ?? Decode(569, 13315, 34);
		}
		public static string GetString570() {
			return Cache[570] ?? Decode(570, 13349, 36);
		}
		public static string GetString571() {
			return Cache[571] ?? Decode(571, 13385, 47);
		}
		public static string GetString572() {
			return Cache[572] ?? Decode(572, 13432, 43);
		}
		public static string GetString573() {
			return Cache[573] ?? Decode(573, 13475, 52);
		}
		public static string GetString574() {
			return Cache[574] ?? Decode(574, 13527, 11);
		}
		public static string GetString575() {
			return Cache[575] ?? Decode(575, 13538, 19);
		}
		public static string GetString576() {
			return Cache[576] ?? Decode(576, 13557, 37);
		}
		public static string GetString577() {
			return Cache[577] ?? Decode(577, 13594, 26);
		}
		public static string GetString578() {
			return Cache[578] ?? Decode(578, 13620, 7);
		}
		public static string GetString579() {
			return Cache[579] ?? Decode(579, 13627, 12);
		}
		public static string GetString580() {
			return Cache[580] ?? Decode(580, 13639, 7);
		}
		public static string GetString581() {
			return Cache[581] ?? Decode(581, 13646, 14);
		}
		public static string GetString582() {
			return Cache[582] ?? Decode(582, 13660, 10);
		}
		public static string GetString583() {
			return Cache[583] ?? Decode(583, 13670, 24);
		}
		public static string GetString584() {
			return Cache[584] ?? Decode(584, 13694, 10);
		}
		public static string GetString585() {
			return Cache[585] ?? Decode(585, 13704, 23);
		}
		public static string GetString586() {
			return Cache[586] ?? Decode(586, 13727, 5);
		}
		public static string GetString587() {
			return Cache[587] ?? Decode(587, 13732, 12);
		}
		public static string GetString588() {
			return Cache[588] ?? Decode(588, 13744, 5);
		}
		public static string GetString589() {
			return Cache[589] ?? Decode(589, 13749, 6);
		}
		public static string GetString590() {
			return Cache[590] ?? Decode(590, 13755, 3);
		}
		public static string GetString591() {
			return Cache[591] ?? Decode(591, 13758, 35);
		}
		public static string GetString592() {
			return Cache[592] ?? Decode(592, 13793, 27);
		}
		public static string GetString593() {
			return Cache[593] ?? Decode(593, 13820, 7);
		}
		public static string GetString594() {
			return Cache[594] ?? Decode(594, 13827, 30);
		}
		/// <summary>
		/// Entries 595 to 598 share length 10, so their starts go 13857, 13867, 13877 and 13887.
		/// Entry 599 begins at 13897.
		/// </summary>
		public static string GetString595() {
			return Cache[595] ?? Decode(595, 13857, 10);
		}
		public static string GetString596() {
			return Cache[596] ?? Decode(596, 13867, 10);
		}
		public static string GetString597() {
			return Cache[597] ?? Decode(597, 13877, 10);
		}
		public static string GetString598() {
			return Cache[598] ?? Decode(598, 13887, 10);
		}
		public static string GetString599() {
			return Cache[599] ?? Decode(599, 13897, 7);
		}
		public static string GetString600() {
			return Cache[600] ?? Decode(600, 13904, 7);
		}
		public static string GetString601() {
			return Cache[601] ?? Decode(601, 13911, 8);
		}
		public static string GetString602() {
			return Cache[602] ?? Decode(602, 13919, 8);
		}
		public static string GetString603() {
			return Cache[603] ?? Decode(603, 13927, 15);
		}
		public static string GetString604() {
			return Cache[604] ?? Decode(604, 13942, 13);
		}
		public static string GetString605() {
			return Cache[605] ?? Decode(605, 13955, 17);
		}
		public static string GetString606() {
			return Cache[606] ?? Decode(606, 13972, 13);
		}
		public static string GetString607() {
			return Cache[607] ?? Decode(607, 13985, 13);
		}
		public static string GetString608() {
			return Cache[608] ?? Decode(608, 13998, 3);
		}
		public static string GetString609() {
			return Cache[609] ?? Decode(609, 14001, 9);
		}
		public static string GetString610() {
			return Cache[610] ?? Decode(610, 14010, 11);
		}
		public static string GetString611() {
			return Cache[611] ?? Decode(611, 14021, 17);
		}
		public static string GetString612() {
			return Cache[612] ?? Decode(612, 14038, 18);
		}
		public static string GetString613() {
			return Cache[613] ?? Decode(613, 14056, 5);
		}
		public static string GetString614() {
			return Cache[614] ?? Decode(614, 14061, 7);
		}
		public static string GetString615() {
			return Cache[615] ?? Decode(615, 14068, 13);
		}
		public static string GetString616() {
			return Cache[616] ?? Decode(616, 14081, 12);
		}
		/// <summary>
		/// Entry 617 ends at 14093 plus 20, that is 14113. The next number, 618, does not continue
		/// from here, and entry 619 starts at 14129. No method in this group reads the 16 units
		/// from 14113 to 14128.
		/// </summary>
		public static string GetString617() {
			return Cache[617] ?? Decode(617, 14093, 20);
		}
		/// <summary>
		/// Entry 618 is the first of five entries read from a second run that starts at 27403, far
		/// past the main run. These five entries chain with each other just as the main run does:
		/// 27403 plus 30 gives 27433, the start of GetString621.
		/// </summary>
		public static string GetString618() {
			return Cache[618] ?? Decode(618, 27403, 30);
		}
		/// <summary>
		/// This entry resumes the main run at 14129, after the unread span left by 618. 14129 plus
		/// 7 gives 14136, where GetString620 starts.
		/// </summary>
		public static string GetString619() {
			return Cache[619] ?? Decode(619, 14129, 7);
		}
		public static string GetString620() {
			return Cache[620] ?? Decode(620, 14136, 12);
		}
		/// <summary>
		/// Entry 621 is the second entry in the run that begins at 27403. 27433 plus 31 gives
		/// 27464, which is where GetString685 picks that run up again.
		/// </summary>
		public static string GetString621() {
			return Cache[621] ?? Decode(621, 27433, 31);
		}
		/// <summary>
		/// In the main run, entry 620 ends at 14136 plus 12, that is 14148. This entry starts at
		/// 14165, so units 14148 to 14164 are not read by any method here.
		/// </summary>
		public static string GetString622() {
			return Cache[622] ?? Decode(622, 14165, 7);
		}
		public static string GetString623() {
			return Cache[623] ?? Decode(623, 14172, 13);
		}
		/// <summary>
		/// Entry 624 is the longest span in this group at 270. 14185 plus 270 gives 14455, the
		/// start of GetString625.
		/// </summary>
		public static string GetString624() {
			return Cache[624] ?? Decode(624, 14185, 270);
		}
		public static string GetString625() {
			return Cache[625] ?? Decode(625, 14455, 52);
		}
		public static string GetString626() {
			return Cache[626] ?? Decode(626, 14507, 7);
		}
		public static string GetString627() {
			return Cache[627] ?? Decode(627, 14514, 52);
		}
		public static string GetString628() {
			return Cache[628] ?? Decode(628, 14566, 48);
		}
		public static string GetString629() {
			return Cache[629] ?? Decode(629, 14614, 15);
		}
		public static string GetString630() {
			return Cache[630] ?? Decode(630, 14629, 49);
		}
		public static string GetString631() {
			return Cache[631] ?? Decode(631, 14678, 16);
		}
		public static string GetString632() {
			return Cache[632] ?? Decode(632, 14694, 14);
		}
		public static string GetString633() {
			return Cache[633] ?? Decode(633, 14708, 6);
		}
		public static string GetString634() {
			return Cache[634] ?? Decode(634, 14714, 29);
		}
		public static string GetString635() {
			return Cache[635] ?? Decode(635, 14743, 11);
		}
		public static string GetString636() {
			return Cache[636] ?? Decode(636, 14754, 22);
		}
		public static string GetString637() {
			return Cache[637] ?? Decode(637, 14776, 15);
		}
		public static string GetString638() {
			return Cache[638] ?? Decode(638, 14791, 10);
		}
		public static string GetString639() {
			return Cache[639] ?? Decode(639, 14801, 20);
		}
		public static string GetString640() {
			return Cache[640] ?? Decode(640, 14821, 18);
		}
		public static string GetString641() {
			return Cache[641] ?? Decode(641, 14839, 11);
		}
		public static string GetString642() {
			return Cache[642] ?? Decode(642, 14850, 18);
		}
		public static string GetString643() {
			return Cache[643] ?? Decode(643, 14868, 10);
		}
		public static string GetString644() {
			return Cache[644] ?? Decode(644, 14878, 1);
		}
		/// <summary>
		/// Entry 645 has length 124. Entry 644 before it has length 1, so 14878 plus 1 gives this
		/// start of 14879, and 14879 plus 124 gives 15003 for GetString646.
		/// </summary>
		public static string GetString645() {
			return Cache[645] ?? Decode(645, 14879, 124);
		}
		public static string GetString646() {
			return Cache[646] ?? Decode(646, 15003, 36);
		}
		public static string GetString647() {
			return Cache[647] ?? Decode(647, 15039, 8);
		}
		public static string GetString648() {
			return Cache[648] ?? Decode(648, 15047, 9);
		}
		public static string GetString649() {
			return Cache[649] ?? Decode(649, 15056, 6);
		}
		public static string GetString650() {
			return Cache[650] ?? Decode(650, 15062, 13);
		}
		public static string GetString651() {
			return Cache[651] ?? Decode(651, 15075, 9);
		}
		public static string GetString652() {
			return Cache[652] ?? Decode(652, 15084, 7);
		}
		public static string GetString653() {
			return Cache[653] ?? Decode(653, 15091, 4);
		}
		public static string GetString654() {
			return Cache[654] ?? Decode(654, 15095, 6);
		}
		public static string GetString655() {
			return Cache[655] ?? Decode(655, 15101, 8);
		}
		public static string GetString656() {
			return Cache[656] ?? Decode(656, 15109, 31);
		}
		public static string GetString657() {
			return Cache[657] ?? Decode(657, 15140, 5);
		}
		public static string GetString658() {
			return Cache[658] ?? Decode(658, 15145, 11);
		}
		public static string GetString659() {
			return Cache[659] ?? Decode(659, 15156, 2);
		}
		public static string GetString660() {
			return Cache[660] ?? Decode(660, 15158, 11);
		}
		public static string GetString661() {
			return Cache[661] ?? Decode(661, 15169, 19);
		}
		public static string GetString662() {
			return Cache[662] ?? Decode(662, 15188, 9);
		}
		public static string GetString663() {
			return Cache[663] ?? Decode(663, 15197, 7);
		}
		public static string GetString664() {
			return Cache[664] ?? Decode(664, 15204, 6);
		}
		public static string GetString665() {
			return Cache[665] ?? Decode(665, 15210, 6);
		}
		public static string GetString666() {
			return Cache[666] ?? Decode(666, 15216, 5);
		}
		public static string GetString667() {
			return Cache[667] ?? Decode(667, 15221, 3);
		}
		public static string GetString668() {
			return Cache[668] ?? Decode(668, 15224, 5);
		}
		public static string GetString669() {
			return Cache[669] ?? Decode(669, 15229, 14);
		}
		public static string GetString670() {
			return Cache[670] ?? Decode(670, 15243, 10);
		}
		public static string GetString671() {
			return Cache[671] ?? Decode(671, 15253, 5);
		}
		public static string GetString672() {
			return Cache[672] ?? Decode(672, 15258, 4);
		}
		public static string GetString673() {
			return Cache[673] ?? Decode(673, 15262, 35);
		}
		public static string GetString674() {
			return Cache[674] ?? Decode(674, 15297, 3);
		}
		/// <summary>
		/// Entries 675 through 684 all have length 7, so their starts rise by 7 from 15300 to
		/// 15363. The main run reaches 15370 at the end of entry 684.
		/// </summary>
		public static string GetString675() {
			return Cache[675] ?? Decode(675, 15300, 7);
		}
		public static string GetString676() {
			return Cache[676] ?? Decode(676, 15307, 7);
		}
		public static string GetString677() {
			return Cache[677] ?? Decode(677, 15314, 7);
		}
		public static string GetString678() {
			return Cache[678] ?? Decode(678, 15321, 7);
		}
		public static string GetString679() {
			return Cache[679] ?? Decode(679, 15328, 7);
		}
		public static string GetString680() {
			return Cache[680] ?? Decode(680, 15335, 7);
		}
		public static string GetString681() {
			return Cache[681] ?? Decode(681, 15342, 7);
		}
		public static string GetString682() {
			return Cache[682] ?? Decode(682, 15349, 7);
		}
		public static string GetString683() {
			return Cache[683] ?? Decode(683, 15356, 7);
		}
		public static string GetString684() {
			return Cache[684] ?? Decode(684, 15363, 7);
		}
		/// <summary>
		/// Entry 685 continues the second run at 27464, taken from entry 621's end. 27464 plus 23
		/// gives 27487, the start of GetString692.
		/// </summary>
		public static string GetString685() {
			return Cache[685] ?? Decode(685, 27464, 23);
		}
		/// <summary>
		/// The main run picks up again at 15400, so units 15370 to 15399 after entry 684 are not
		/// read by any method here. This entry has length 1 and ends at 15401, which is the start
		/// of GetString687.
		/// </summary>
		public static string GetString686() {
			return Cache[686] ?? Decode(686, 15400, 1);
		}
		public static string GetString687() {
			return Cache[687] ?? Decode(687, 15401, 5);
		}
		public static string GetString688() {
			return Cache[688] ?? Decode(688, 15406, 11);
		}
		public static string GetString689() {
			return Cache[689] ?? Decode(689, 15417, 51);
		}
		public static string GetString690() {
			return Cache[690] ?? Decode(690, 15468, 8);
		}
		public static string GetString691() {
			return Cache[691] ?? Decode(691, 15476, 9);
		}
		/// <summary>
		/// Entry 692 continues the second run at 27487. 27487 plus 49 gives 27536, which is the
		/// start of GetString694.
		/// </summary>
		public static string GetString692() {
			return Cache[692] ?? Decode(692, 27487, 49);
		}
		/// <summary>
		/// Entry 691 ends at 15476 plus 9, that is 15485. This entry starts at 15536, so units
		/// 15485 to 15535 are not read by any method here. It ends at 15546.
		/// </summary>
		public static string GetString693() {
			return Cache[693] ?? Decode(693, 15536, 10);
		}
		/// <summary>
		/// Entry 694 is the last entry in the second run: 27536 plus 50 reaches 27586. No later
		/// accessor in this group uses the second run.
		/// </summary>
		public static string GetString694() {
			return Cache[694] ?? Decode(694, 27536, 50);
		}
		/// <summary>
		/// The main run resumes at 15597, so units 15546 to 15596 after entry 693 are not read by
		/// any method here. From this entry on, lengths are 8 and the starts step by 8.
		/// </summary>
		public static string GetString695() {
			return Cache[695] ?? Decode(695, 15597, 8);
		}
		public static string GetString696() {
			return Cache[696] ?? Decode(696, 15605, 8);
		}
		public static string GetString697() {
			return Cache[697] ?? Decode(697, 15613, 8);
		}
		public static string GetString698() {
			return Cache[698] ?? Decode(698, 15621, 8);
		}
		public static string GetString699() {
			return Cache[699] ?? Decode(699, 15629, 8);
		}
		/// <summary>
		/// Entry 700 is the highest index served here. Like 695 to 699 it has length 8: 15637 plus
		/// 8 ends the main run at 15645.
		/// </summary>
		public static string GetString700() {
			return Cache[700] ?? Decode(700, 15637, 8);
		}
	}
}
