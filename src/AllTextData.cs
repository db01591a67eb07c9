/// <summary>
/// Holds the game's display text as two parallel string arrays, one Japanese and one English, where
/// the same index selects the same message in each language; both run from index 0 to 187, so
/// adding or removing an entry in one array without the other shifts every later lookup. The
/// comment before each entry gives its overall index and its position within a group whose
/// numbering restarts at 0, for example guest names, hints, equipment names, purchase prompts and
/// flyer shop items. Entries containing {0}, {1} or {2} are composite format strings that expect
/// that many arguments. The arrays are protected and static, so the text is read through derived
/// classes.
/// </summary>
public class AllTextData {

	// # 日本語データ始
	protected static string[] s_AllTextJP = {
/*
	0	0	*/	"風呂好きのヒロシ",
/*
	1	1	*/	"帰ってきたヒロシ",
/*
	2	2	*/	"大関・土佐ノ火山",
/*
	3	3	*/	"ペン太くん",
/*
	4	4	*/	"湯の神スクナヒコナ",
/*
	5	5	*/	"赤鬼",
/*
	6	6	*/	"勝浦課長",
/*
	7	7	*/	"ピカット博士",
/*
	8	8	*/	"マンモスハンター・ウパ",
/*
	9	9	*/	"湯皇",
/*
	10	10*/	"グロリアーナ桃華",
/*
	11	11*/	"テキサスのトミー",
/*
	12	12*/	"なかよしコンビ？",
/*
	13	13*/	"よりどりみどりな隼人",
/*
	14	14*/	"おぼっちゃまの隆之介",
/*
	15	15*/	"幽霊のお梅",
/*
	16	16*/	"頑固じじい源三",
/*
	17	17*/	"執事の玉田",
/*
	18	18*/	"ローマの民アウルス",
/*
	19	19*/	"帝王ネルロ",
/*
	20	20*/	"名も無き剣闘士",
/*
	21	21*/	"グリーンドラゴン",
/*
	22	22*/	"DJ Afro",
/*
	23	23*/	"わさびソフトクリーム星人",
/*
	24	24*/	"ガキ大将のカズオ",
/*
	25	25*/	"カピバラ三兄妹",
/*
	26	26*/	"企業戦士田所",
/*
	27	27*/	"パプラー司令",
/*
	28	28*/	"検温ロボ・あんばい君",
/*
	29	29*/	"さつじん鬼？ハンソン",
/*
	30	30*/	"お客サンが喜ぶ「いい塩梅」の湯加減を作ろう！湯の温度は、左右のカランを回すと変化するよ！",
/*
	31	31*/	"大自然に囲まれた露天風呂にようこそ！湯煙に誘われて動物たちもやってくるかも？",
/*
	32	32*/  "銭湯は時を超えて古代ローマへ！古代人とオジサンの混浴が見られるゲームは「いい塩梅」だけ！",
/*
	33	33*/  "大都会の夜景を楽しみながらの入浴…それは、セレブ達の究極のリラクゼーション…",
/*
	34	34*/  "宇宙銭湯誕生！重力生成装置により、宇宙空間でも快適な入浴がお楽しみいただけます！",
/*
	35	35*/	"お客さんが少ない時は、熱めに温度を調整すると喜ばれるよ。",
/*
	36	36*/	"お客さんが多い時は、ぬるめに湯温を調整すると喜ばれるよ。",
/*
	37	37*/	"水面の様子をしっかり観察するのが、湯温調整のコツ。",
/*
	38	38*/	"画面下側のカランを回すことで、蛇口から出てくる湯水の量が変化するよ。",
/*
	39	39*/	"カランは、小さく動かすべき時と、大きく動かすべき時とがあるよ。",
/*
	40	40*/	"操作に慣れないうちは、カランはゆっくり動かそう。",
/*
	41	41*/	"お客さんごとに、やってくる条件が違うよ。色々試してみよう。",
/*
	42	42*/	"お客さんごとに、好む温度が違うよ。よく観察しよう。",
/*
	43	43*/	"お客さんが昇天した時に払ってくれる入浴料「カポ～ン」を集めて、設備を買おう！",
/*
	44	44*/	"今までと違うモチーフの設備を取り付けると、新たなお客さんが現れるようになるよ。",
/*
	45	45*/	"高価な設備を取り付けると、いろいろなボーナス効果が得られるよ。",
/*
	46	46*/	"新しいお客さんは、昇天させないと、図鑑に登録されないので注意！",
/*
	47	47*/	"「営業終了」をはさまず連続で営業している時間が長いほど、一度に多くのお客さんが現れるよ。",
/*
	48	48*/	"入浴時間は、お客さんによって様々。",
/*
	49	49*/	"気の短さも、お客さんによって様々。",
/*
	50	50*/	"満足させるのが難しいお客さんほど、カポ～ンをいっぱい払ってくれるよ。",
/*
	51	51*/	"極端な湯温を好むお客さんは、入浴時間が短いことが多いよ。",
/*
	52	52*/	"湯船に居る全員を満足させるのが難しい時は、カポ～ンを持ってる方に狙いを絞るのもアリ。商売はシビアだ。",
/*
	53	53*/	"やたら満足させるのが難しいお客さんもいるよ。誰がそうなのかは顔を見ればだいたい判るよ。",
/*
	54	54*/	"失敗しても『げ～むお～ば～』は無いから、気長に遊ぼう。",
/*
	55	55*/	"連続でお客さんを満足させ続けると、イロイロとスゴイコトが…！",
/*
	56	56*/	"たまには取り付けた設備をジックリ見てみよう。何か面白い発見があるかも…！",
/*
	57	57*/	"カランの操作がしづらい時は、オプション＞設定で、カラン操作方法を変えてみよう。",
/*
	58	58*/	"タイトル画面ののれんには秘密が…。気が遠くなるくらいタップしまくると……？？",
/*
	59	59*/	"湯船にいる全員を昇天させることは可能。どうすればそれが実現できるか、よく考えてみよう。",
/*
	60	60*/	"チラシを使用すると、残り営業時間を延長することが出来るよ。",
/*
	61	61*/	"カポ～ンがだいぶ貯まってきたよ。「設備」ボタンをタップして、設備投資をしてみよう。",
/*
	62	62*/	"カポ～ンがあれば、銭湯をドンドン豪華に出来るよ。",
/*
	63	63*/	"あんまり長い間ほおっておくから、こんなことに！たくさんお客を昇天させて、お風呂に活気を取り戻そう！",
/*
	64	64*/	"壁が倒れている間は、難易度が上がる代わりに大量カポ～ン獲得のチャンス！！",
/*
	65	65*/	"汗っかきなおすもうさんは、湯船に居るだけで湯温がドンドン上がってしまうよ。",
/*
	66	66*/	"氷を溶かしてあげよう。さあ、その赤いカランをクイッと！",
/*
	67	67*/	"ドラゴンは、お湯が熱いと思わず火を吐いちゃうよ。その火が湯温をさらに上げちゃうことにも気づかずに…",
/*
	68	68*/	"おぼっちゃまは、いつも執事を引き連れているよ。そう、湯温に激怒して出て行く時もね！",
/*
	69	69*/	"いけない！そのロボを怒らせてはいけない！",
/*
	70	70*/	"「幽霊を昇天させた銭湯」なんて噂が広まれば、サビレ状態なんて一瞬で終了ですよ。",
/*
	71	71*/	"セレブ達は、営業再開したばかりの、空いてるお風呂が好きなんだって。",
/*
	72	72*/	"お昼休みは、働く人たちのオアシス！その時間帯を狙ってやってくるサラリーマンもいるかも…？",
/*
	73	73*/	"１３日なら、何曜日にでも現れるハンパなさつじん鬼がいるとか…",
/*
	74	74*/	"熱風呂が大好きなおじいさんがいる…とのウワサ！",
/*
	75	75*/	"あまり銭湯をサビレさせてしまうと、オバケが出てきちゃうかも！？",
/*
	76	76*/	"朝夕限定で、あの動物園の人気者が、お風呂にやってくるよ！",
/*
	77	77*/	"ちいさなお子さまは２０時には寝ましょう。セレブのおぼっちゃまも例外なくね！",
/*
	78	78*/	"浴場のタイルで足を滑らす事故増加を受け、スポーツ用品メーカーが入浴時専用スパイクの開発を検討。",
/*
	79	79*/	"湯上り牛乳法、与野党修正合意。衆院通過の動き。",
/*
	80	80*/	"銭湯発の人気キャラがついに映画化！？「アヒルちゃんの秘密～水かきなんて飾りだ～」撮影快調！",
/*
	81	81*/	"【効能】神経痛、筋肉痛、関節痛、打ち身、慢性消化器病、冷え性、疲労回復、イップス。",
/*
	82	82*/	"第一回温泉セパタクロー大会は雨天決行です。",
/*
	83	83*/	"ししおどしに驚き、逃げ帰る若者が続出。「怖くはないので安心して」と旅館組合長が異例の呼びかけ。",
/*
	84	84*/	"第211回競技大会にてネルロ帝王が75,800種目で優勝。帝王自ら審判を兼任する大会運営に、市民から疑問の声も…",
/*
	85	85*/	"「おめでとう」もアウト。アレ商戦、言葉にご注意。",
/*
	86	86*/	"テルマエ内での飲食、過度の政治談義、タイムスリップは禁止です。",
/*
	87	87*/	"〔世界市場〕ほぼ横ばい＝温泉株がいい塩梅。",
/*
	88	88*/	"グランドハイソサエティレジリエンスパーティーでは会員を募集中です。",
/*
	89	89*/	"【キャンドルをご使用の皆様へ】水しぶきを上げる等してキャンドルを濡らさないで下さい。火がつかなくなります。",
/*
	90	90*/	"注目の宇宙埼玉州知事選、ギャラクティカ党候補が勝利。",
/*
	91	91*/	"「月面着陸」実は冥王星で撮影。",
/*
	92	92*/	"未知の秘湯を求め、昨日、第二百十四次惑星調査団が地球を出発。調査船に積まれた洗面器・タオルはのべ二万人分。",
/*
	93	 0*/	"オンボロ蛇口",
/*
	94	 1*/	"ししおどし",
/*
	95	 2*/	"おしっこ少年",
/*
	96	 3*/	"ムーライオン",
/*
	97	 4*/	"メカムーライオン",
/*
	98	 5*/	"オンボロ湯船",
/*
	99	 6*/	"和の絶景",
/*
	100	 7*/	"すばらしきテルマエ",
/*
	101	 8*/	"十万カポ～ンの夜景",
/*
	102	 9*/	"さらば地球よ",
/*
	103	10*/	"オンボロカラン",
/*
	104	11*/	"雅なカラン",
/*
	105	12*/	"古式ローマカラン",
/*
	106	13*/	"ゴージャスカラン",
/*
	107	14*/	"宇宙カラン",
/*
	108	15*/	"アヒルちゃん",
/*
	109	16*/	"和の心",
/*
	110	17*/	"芳しきバラ",
/*
	111	18*/	"アロマキャンドル",
/*
	112	19*/	"UFO",
/*
	113	20*/	"オンボロ銭湯",
/*
	114	21*/	"露天風呂",
/*
	115	22*/	"ローマ風呂",
/*
	116	23*/	"セレブバス",
/*
	117	24*/	"宇宙銭湯",
/*
	118	 0*/	"【{0}】を\n取り付けますか？\n※高価な「壁＆浴槽」ほど、\n\u3000短時間で営業時間が回復します。",
/*
	119	 1*/	"【{0}】を\n取り付けますか？\n※高価な「蛇口」ほど、\n\u3000レアなお客さんの出現率が上がります。",
/*
	120	 2*/	"【{0}】を\n取り付けますか？\n※高価な「カラン」ほど、\n\u3000お客さんが湯温に満足しやすくなります。",
/*
	121	 3*/	"【{0}】を\n取り付けますか？\n※高価な「浮かべもの」ほど、\n\u3000得られる「カポ～ン」が増えます。",
/*
	122	 0*/	"【{0}】を\n{1}カポ～ンで購入しますか？\n※高価な「壁＆浴槽」ほど、\n\u3000短時間で営業時間が回復します。",
/*
	123	 1*/	"【{0}】を\n{1}カポ～ンで購入しますか？\n※高価な「蛇口」ほど、\n\u3000レアなお客さんの出現率が上がります。",
/*
	124	 2*/	"【{0}】を\n{1}カポ～ンで購入しますか？\n※高価な「カラン」ほど、\n\u3000お客さんが湯温に満足しやすくなります。",
/*
	125	 3*/	"【{0}】を\n{1}カポ～ンで購入しますか？\n※高価な「浮かべもの」ほど、\n\u3000得られる「カポ～ン」が増えます。",
/*
	126	 0*/	"趣味は入浴。特技は顔芸。\n今日も１０カポ～ンを握りしめて\n湯船で躍動するのだ。",
/*
	127	 1*/	"そんな事より、ここまで４人連続で\nハゲ＆ヒゲ。図鑑として最悪の\n出だしと言えよう。",
/*
	128	 2*/	"そのド迫力の肉体は、居るだけで\nグングン湯温を上昇させていく。\n本人はぬる風呂好きなのでカワイソウ。",
/*
	129	 3*/	"「南極のようなお風呂がいいペン」とは\n本人の弁。鳥つながりなのか\n入浴時間はカラスの行水並み。",
/*
	130	 4*/	"お風呂にはそれはそれは小さな神様が\nおるんやで。やったら怒りっぽくて、湯温が\n気に入らないと、すぐ出て行く奴がな！",
/*
	131	 5*/	"見た目通り、地獄の釜のような湯温を好む。\n普通のオジサンと同時に入浴した時の\n難易度は、まさに鬼！",
/*
	132	 6*/	"とてもキッチリとした性格で、\nなにかがズレてたりするのが\n許せない。",
/*
	133	 7*/	"町の発明家。状況によって「中年」と\n「老人」の二つの立場を巧妙に使い分ける。\nこれが…老獪さか…！！",
/*
	134	 8*/	"原始のパワーで氷河期を生き抜き、\n今、華麗に復活！…したはいいとして\nこれからの人生どうする？",
/*
	135	 9*/	"湯温に対して一切の妥協を許さない、\nこの国の銭湯界（銭湯界？）の重鎮。\nリアクションの派手さに定評がある。",
/*
	136	10*/	"いろいろ頑張ってはいるけど、\n結局は出オチキャラの域を出ないので\nあった。",
/*
	137	11*/	"観光客として日本文化を満喫中。\n叔父さんの年代モノカメラを\nこっそり拝借した甲斐もあったもんだ。",
/*
	138	12*/	"いつでも一緒なふたり。だがよく見ると、\n湯温が「いい塩梅」の時を除いて、サルが\n湯船に浸かっていない点は見逃せない。",
/*
	139	13*/	"世の中は不公平だ。",
/*
	140	14*/	"ドエライ金持ち一家の次期頭首。小遣いは\n一月1,500万カポ～ン。コノ手の子供の\nご多分にもれず、と～ってもワガママ。",
/*
	141	15*/	"ここは男湯ですが\n大丈夫ですか？",
/*
	142	16*/	"「熱くない風呂なんぞワシは認めん！」が\n口癖の頑固じいさん。それならばと湯温を\n最高にしたらやっぱり怒られた。お手上げだ。",
/*
	143	17*/	"おぼっちゃまが怒って出て行くと、\nそれをとりなす為に追いかける、執事の鑑。\n乙女のように肌がツヤツヤ。",
/*
	144	18*/	"言葉が通じなくても、文化が異なっても、\nヒドイ温度の風呂に浸かった時の\n人間のリアクションは大差無いのだなあ。",
/*
	145	19*/	"古代ローマ皇帝。\n周囲の評は満場一致で「面倒くさい人」",
/*
	146	20*/	"短気でケンカっ早いが、\n頭におひねりが直撃すると\nしんでしまう繊細さも併せ持つ。",
/*
	147	21*/	"なんとなくコロシアムが似合う感じは\nするけど、絶対、古代ローマには\n居なかったと思う。",
/*
	148	22*/	"夜な夜なCLUBを沸かすILLでDOPEな\n人気DJ。自慢のアフロにフィットする\nヘッドホンが見つからないのが悩み。",
/*
	149	23*/	"お風呂場でも全く曇らないヘルメットが\n脅威の技術力を物語る。脱衣所においてきた\n光線銃がちょっと心配。",
/*
	150	24*/	"浮き輪と潜水ゴーグル着用で、\n気分は温水プール♪\nそんな時期は誰もにあった。",
/*
	151	25*/	"とってもカワイイ温泉のマスコット。\n和名はオニテンジクネズミで\nちっともカワイくない。",
/*
	152	26*/	"昼休み中の入浴が唯一の楽しみ。\nいかなる時もネクタイを欠かさない\n真の紳士。",
/*
	153	27*/	"某星・宇宙艦隊総司令官。右目のメガネで\n覗いた相手の様々な情報を知ることが出来る。\nまだ抜いてない親知らずの数とか。",
/*
	154	28*/	"アナクロな見た目に反し、お風呂の癒やしを\n理解できる風流なロボ。だが、理解の限度を\n超えた湯温にさらされると…",
/*
	155	29*/	"自称さつじん鬼。１３日なら何曜日にでも\n現れるあたり、かなりアバウトな性格。\n凶器も間違ってるし。",
/*
	156	0*/	"今回の営業は終了しました。アプリを閉じて\nしばらく待つか、「チラシ」を使って\n臨時営業の告知を打つと、営業を再開できます。",
/*
	157	1*/	"チラシを一枚も持っていません。\nチラシを購入しますか？",
/*
	158	2*/	"こちらのアプリもおすすめです。",
/*
	159	0*/	"チラシを使う\n（現在の所持数：{0}）",
/*
	160	1*/	"「チラシ」を使わずに営業を再開できます。\n本当に「チラシ」を使って、\n臨時営業の告知を打ちますか？",
/*
	161	2*/	"チラシを購入",
/*
	162	3*/	"チラシを一枚も持っていません。\nチラシを購入しますか？",
/*
	163	4*/	"キャンセル",
/*
	164	5*/	"リクエストを完了できませんでした。",
/*
	165	0*/	"チラシ3枚セット",
/*
	166	1*/	"チラシ10枚セット",
/*
	167	2*/	"チラシ20枚セット",
/*
	168	3*/	"チラシ30枚セット",
/*
	169	4*/	"チラシ50枚セット",
/*
	170	5*/	"無料でチラシをゲット",
/*
	171	0*/	"営業時間を全回復できるチラシ。3枚セット。",
/*
	172	1*/	"営業時間を全回復できるチラシ。10枚セットで、ちょっとお買い得。",
/*
	173	2*/	"営業時間を全回復できるチラシ。20枚セットで、ちょっとお買い得。",
/*
	174	3*/	"営業時間を全回復できるチラシ。30枚セットで、かなりお買い得。",
/*
	175	4*/	"営業時間を全回復できるチラシ。50枚セットで、かなりお買い得。",
/*
	176	5*/	"営業時間を全回復できるチラシを\n無料でGETしよう",
/*
	177	 */	"http://studio.example/index_j.html",
/*
	178	 */	"http://apps.example/a/index_j.html",
/*
	179	 */	"「いい塩梅」を楽しく遊んで頂けてますでしょうか？\nGoogle Playでこのアプリの評価をお願い致します。 \n\nこの場で評価頂いたお客様に「チラシ」を\n３枚プレゼント致します！",
/*
	180	 */	"「いい塩梅」を楽しく遊んで頂けてますでしょうか？\nApp Storeでこのアプリの評価をお願い致します。 \n\nこの場で評価頂いたお客様に「チラシ」を\n３枚プレゼント致します！",
/*
	181	 */	"itms-apps://itunes.apple.com/app/idAPP_STORE_ID",
/*
	182	 */	"https://play.google.com/store/apps/details?id=PLAY_STORE_PACKAGE_ID",
/*
	183	 */	"{0}が{1}回昇天したよ！{2} #いい塩梅",
/*
	184	 */	"{0}がウチのお風呂にやってきたよ！{1} #いい塩梅",
/*
	185	 */	"{0}の昇天率が{1}%を記録！ {2} #いい塩梅",
/*
	186	 */	"ゴ、ゴクリ…！「ぬ～ど図鑑」が{0}%埋まったよ！ {1} #いい塩梅",
/*
	187	 */	"https://itunes.apple.com/jp/app/idAPP_STORE_ID",
	}; // end of static string[] s_AllTextJP = {
	// # 日本語データ終

	// # 英語データ始
	protected static string[] s_AllTextEN = {
/*
	0	0	*/	"Hiroshi the Bath Lover",
/*
	1	1	*/	"Hiroshi the Regular",
/*
	2	2	*/	"Tosanokazan Ozeki",
/*
	3	3	*/	"Penta",
/*
	4	4	*/	"God of Baths",
/*
	5	5	*/	"Red Demon",
/*
	6	6	*/	"Manager Katsuura",
/*
	7	7	*/	"Professor Sparkles",
/*
	8	8	*/	"Mammoth Hunter Upa",
/*
	9	9	*/	"Emperor of Baths",
/*
	10	10*/	"Gloriana Momoka",
/*
	11	11*/	"Tommy the Texan",
/*
	12	12*/	"The Buddy-Buddies?",
/*
	13	13*/	"Have-it-all Hayato",
/*
	14	14*/	"Ryunosuke the Rich Kid",
/*
	15	15*/	"Oume the Ghost",
/*
	16	16*/	"Get-off-my-lawn Genso",
/*
	17	17*/	"Tamada the Butler",
/*
	18	18*/	"Aulus of Rome",
/*
	19	19*/	"Empreror Nello",
/*
	20	20*/	"The Nameless Gladiator",
/*
	21	21*/	"Green Dragon",
/*
	22	22*/	"DJ Afro",
/*
	23	23*/	"Wasabi Ice Cream Alien",
/*
	24	24*/	"Kazuo the Bully",
/*
	25	25*/	"The Capybara Siblings",
/*
	26	26*/	"Super Worker Tadokoro",
/*
	27	27*/	"Supreme Leader Purpler",
/*
	28	28*/	"Anbai the Thermobot",
/*
	29	29*/	"K-son the Killer?",
/*
	30	30*/	"Please your customers by making the water temp “E-ANBAI(just right)”! Change the temp by turning the faucets!",
/*
	31	31*/	"Welcome to the open-air bath surrounded by nature! Maybe animals will also show up, attracted by the steam…",
/*
	32	32*/  "The bathhouse travels through time to ancient Rome! This is the only game with both ancient people and old men!",
/*
	33	33*/  "The way the rich relax is by enjoying a night view of the city while in a bath…",
/*
	34	34*/  "The first bathhouse in space! With a gravity generation device in place, a bath can be comfortable, even in space!",
/*
	35	35*/	"When there are few guests, making the water hotter will please them.",
/*
	36	36*/	"When there are many guests, making the water lukewarm will please them.",
/*
	37	37*/	"Carefully observing the surface of the water is the trick to regulating the temperature.",
/*
	38	38*/	"By turning the faucets at the bottom of the screen, you can change the amount of hot and cold water that comes out.",
/*
	39	39*/	"There are times when you want to turn the faucet just a little and times when you want to turn the faucet a lot.",
/*
	40	40*/	"Until you’re used to using the faucets, turn them slowly.",
/*
	41	41*/	"Each guest needs something different to get them to come over. Try various things.",
/*
	42	42*/	"The temperature preference of each guest is different. Observe carefully.",
/*
	43	43*/	"Save up Splish, the bathing fee that refreshed guests pay, and buy equipment!",
/*
	44	44*/	"If you install equipment with a different motif than what you have now, new guests will come.",
/*
	45	45*/	"If you install expensive equipment, you’ll receive various bonus effects.",
/*
	46	46*/	"Caution: If new guests aren't refreshed, they won’t be stored in your gallery!",
/*
	47	47*/	"The longer you’re open for business, the more guests you’ll get at one time.",
/*
	48	48*/	"The bathing time differs from guest to guest.",
/*
	49	49*/	"Preferred temperament also differs from guest to guest.",
/*
	50	50*/	"Guests who are difficult to satisfy are the ones who’ll pay the most Splish.",
/*
	51	51*/	"Most guests who like extremely hot water only bathe for a short time.",
/*
	52	52*/	"When it’s hard to please all of your guests, it may be a good idea to focus on serving those with the most Splish.",
/*
	53	53*/	"There are some guests who are really hard to satisfy. You can usually tell who they are by their looks.",
/*
	54	54*/	"Even if you fail, there is no “Game Over”, so keep trying!",
/*
	55	55*/	"If you keep satisfying one guest after another, various incredible things will happen!",
/*
	56	56*/	"Once in a while, take a good look at the equipment you’ve installed. You may be in for an interesting discovery!",
/*
	57	57*/	"When a faucet is hard to operate, go to Options > Settings, and try changing the Faucet Operating Method.",
/*
	58	58*/	"There’s a secret in the title screen shop curtain. If you keep tapping it for a long time, maybe something will happen…?",
/*
	59	59*/	"It is possible to for everyone in the bathhouse to feel refreshed. How can you accomplish that? Think about it.",
/*
	60	60*/	"Using flyers will let you extend your open hours.",
/*
	61	61*/	"You’ve saved up a lot of Splish. You should tap the “Equipment” button and make an investment in your business.",
/*
	62	62*/	"With Splish, you can really spruce up your bathhouse.",
/*
	63	63*/	"If you let the bathhouse stay closed a long time, you can get back on track by making many customers feel refreshed!",
/*
	64	64*/	"When a wall falls down, the difficulty level rises, but you also have a chance to get a ton of Splish!",
/*
	65	65*/	"When a sweaty sumo wrestler is in the bath, the temperature of the water rises.",
/*
	66	66*/	"Melt the ice. Come on, crank that red faucet!",
/*
	67	67*/	"If the water is hot, a dragon will reflexively breathe fire. It won’t notice the fire heats the water up even more…",
/*
	68	68*/	"The rich kid always comes in with his butler. And sometimes he becomes furious about the water temp. and leaves!",
/*
	69	69*/	"Stop! Don’t make the robot mad!",
/*
	70	70*/	"When word gets around that there’s a bathhouse where even a ghost got refreshed, you won’t be deserted for long.",
/*
	71	71*/	"There are people who like a bath with no one in it right after it’s opened for business.",
/*
	72	72*/	"Lunchtime is an oasis for workers! And maybe some businessmen will come during that period, too…?",
/*
	73	73*/	"It’s said that on the 13th, no matter what day of the week, a perhaps bloodthirsty killer comes in…",
/*
	74	74*/	"Rumor has it there’s an old man who loves extremely hot bathwater!",
/*
	75	75*/	"If the bathhouse becomes really deserted, a ghost may appear!",
/*
	76	76*/	"That popular guest from the zoo comes to the bathhouse only in the mornings and evenings!",
/*
	77	77*/	"Little kids should go to bed at 8 PM… and that includes rich kids!",
/*
	78	78*/	"After an increase in bathhouse tile slipping accidents, a sporting goods manufacturer is developing bathhouse spikes.",
/*
	79	79*/	"Both parties agree on the modified Milk after a Bath bill. It's fast-tracked for final passage into law.",
/*
	80	80*/	"That popular bath character is gonna be a movie?! “Ducky's Secret: The Flippers are Just for Show” is filming now!",
/*
	81	81*/	"Effective for: nerve, muscle, and joint pain, bruises, chronic digestive diseases, poor circulation, fatigue, and yips.",
/*
	82	82*/	"The first bathhouse sepak takraw tournament is on, rain or shine.",
/*
	83	83*/	"After incidents of extreme pruning, the inn association president announces \"Bathe in Moderation\" week",
/*
	84	84*/	"At the 211th Games, Emperor Nello won in 75,800 events. The public isn’t happy that he also judged and ran the Games.",
/*
	85	85*/	"These days, you can't even use the \"O-word\" without paying up!",
/*
	86	86*/	"Eating and drinking, excessive political debate, and time travel are forbidden in the Thermae.",
/*
	87	87*/	"(Global Market) nearly level = hot spring stock is “E-ANBAI(just right)”",
/*
	88	88*/	"The Grand High Society Eternal Wealth Party is recruiting new members.",
/*
	89	89*/	"For those who use candles, take care that they don’t get splashed or the flame will go out.",
/*
	90	90*/	"The Galactica Party’s candidate won in the hotly contested Space Saitama governor’s race.",
/*
	91	91*/	"The “moon landing” was actually filmed on Pluto.",
/*
	92	92*/	"The 214th New Earth Expedition left in search of undiscovered hot springs. Their ship is equipped with 20,000 towels.",
/*
	93	 0*/	"worn-out spigot",
/*
	94	 1*/	"bamboo noisemaker",
/*
	95	 2*/	"Li'l pisser",
/*
	96	 3*/	"Moolion",
/*
	97	 4*/	"Mech Moolion",
/*
	98	 5*/	"worn-out bathtub",
/*
	99	 6*/	"tranquil view",
/*
	100	 7*/	"wonderful Thermae",
/*
	101	 8*/	"super night view",
/*
	102	 9*/	"Farewell, Earth.",
/*
	103	10*/	"worn-out faucet",
/*
	104	11*/	"fancy faucet",
/*
	105	12*/	"Roman faucet",
/*
	106	13*/	"luxurious faucet",
/*
	107	14*/	"space faucet",
/*
	108	15*/	"rubber duck",
/*
	109	16*/	"tranquil heart",
/*
	110	17*/	"sweet roses",
/*
	111	18*/	"aroma candle",
/*
	112	19*/	"UFO",
/*
	113	20*/	"shabby bathhouse",
/*
	114	21*/	"open-air bath",
/*
	115	22*/	"Roman bath",
/*
	116	23*/	"luxurious bath",
/*
	117	24*/	"space bathhouse",
/*
	118	 0*/	"Install 【{0}】? \n*The pricier the wall &\nbathtub, the more time you’ll\nbe given to stay open.\n",
/*
	119	 1*/	"Install【{0}】? \n*The pricier the spigot, the\nhigher the chance of a rare\nguest showing up.\n",
/*
	120	 2*/	"Install【{0}】? \n*The pricier the faucet, the\neasier it’ll be to satisfy your\nguests.\n",
/*
	121	 3*/	"Install【{0}】? \n*The pricier the float, the\nmore Splish you’ll get.\n",
/*
	122	 0*/	"Buy【{0}】for {1} Splish?\n*The pricier the wall &\nbathtub, the more time you’ll\nbe given to stay open.\n",
/*
	123	 1*/	"Buy【{0}】for {1} Splish?\n*The pricier the spigot, the\nhigher the chance of a rare\nguest showing up.\n",
/*
	124	 2*/	"Buy【{0}】for {1} Splish?\n*The pricier the faucet, the\neasier it’ll be to satisfy your\nguests.\n",
/*
	125	 3*/	"Buy【{0}】for {1} Splish?\n*The pricier the float, the\nmore Splish you’ll get.\n",
/*
	126	 0*/	"Hobby: bath. Skill: making funny faces.\nWith ten Splish in hand,\nI’ll strut around the bathhouse again.\n",
/*
	127	 1*/	"The last four customers \nhave been bald & bearded. Gallery-wise,\nthe day is off to a terrible start.\n",
/*
	128	 2*/	"The impact of that body alone\nis raising the temp of the water.\nToo bad, since he likes lukewarm water.\n",
/*
	129	 3*/	"He prefers his baths like \"arctic dips\".\nMaybe it’s the bird connection,\nbut he's in-and-out in a second.\n",
/*
	130	 4*/	"Apparently, there’s a minor bath god.\nAlthough if he doesn’t like the temp,\nhe’ll get mad and storm out!\n",
/*
	131	 5*/	"As you can see, he likes the temp hot as\nHell. And when he’s bathing with a\nnormal old man, it’s difficult as hell!\n",
/*
	132	 6*/	"He’s a very organized person,\nso he’s unforgiving if something is off.\n",
/*
	133	 7*/	"Town inventor. Depending on\nthe situation, he’s either middle-aged…\n…or an old man. So crafty!\n",
/*
	134	 8*/	"He survived the ice age through\nprimitive power and is making a\ncomeback! But now what will he do?\n",
/*
	135	 9*/	"This authority in the world of baths\ndoesn’t compromise about bath temp.\nWell known for his priceless reactions.\n",
/*
	136	10*/	"He tries very hard, but in the end\nis no better than a character\nwho’s the butt of a joke.\n",
/*
	137	11*/	"He’s enjoying Japanese culture as\na tourist. It was worth secretly\nborrowing Uncle’s antique camera.\n",
/*
	138	12*/	"These two are always together, but other\nthan when the water is “E-ANBAI(just\nright)”, the monkey stays out of the bath.",
/*
	139	13*/	"Life ain't fair.",
/*
	140	14*/	"The heir to his family’s fortune. Gets a\n15 million Splish a month allowance. \nExtremely selfish, as might be expected.\n",
/*
	141	15*/	"This is a men's bathhouse…\nIs that okay?",
/*
	142	16*/	"“Hot bath or bust!” is this stubborn\nold man’s catchphrase. But when you\nmade the water mega-hot, he got mad!\n",
/*
	143	17*/	"If the rich kid storms out, he runs after \nhim to smooth things over. His skin is\nas smooth as a young maiden’s.\n",
/*
	144	18*/	"Even if you don’t understand each other,\nthe human reaction to immersing yourself\nin a poor temp bath is universal.\n",
/*
	145	19*/	"The ancient Roman emperor.\nOpinion is unanimous:\n“He’s a pain in the ass.”",
/*
	146	20*/	"He’s short-tempered and a hothead,\nbut also delicate enough to die if an \noffering hits him square in the head.\n",
/*
	147	21*/	"It seems like it would fit in at\nthe Colosseum, but there’s no way\nit existed in ancient Rome.\n",
/*
	148	22*/	"Dope DJ who stirs up the club\nnight after night. He’s illing because\nhe lost his headphones in his afro.\n",
/*
	149	23*/	"Auto-defog helmet? What will technology\nthink of next? That ray gun he forgot\nis a bit concerning...\n",
/*
	150	24*/	"Using a float and diving goggles\nmakes me feel like it’s a heated pool♪\nEveryone’s had that feeling before.\n",
/*
	151	25*/	"The hot spring mascot is really cute.\nIts Japanese name is Onitenjikunezumi \nand it’s really not cute at all.\n",
/*
	152	26*/	"Having a bath during lunch is my one\npleasure. A true gentleman always\nwears a tie, in any situation.\n",
/*
	153	27*/	"The commander of a space battleship.\nHe can tell many things about people,\nlike how many wisdom teeth they have.\n",
/*
	154	28*/	"This advanced robot comprehends why a\nbath soothes people, but if the hot\nwater overloads its circuits… \n",
/*
	155	29*/	"Nickname: Killer. Appears on the 13th of\nthe month, Friday or not. Is he even \ntrying? That's not the right weapon...\n",
/*
	156	 0*/	"You’re closed for today. You can reopen\nby closing the app, waiting a bit, then\nusing flyers to open with special hours.\n",
/*
	157	1*/	"You don't have any flyers.\nBuy flyers?",
/*
	158	2*/	"",
/*
	159	 0*/	"Use flyers\n(Current # of flyers: {0})",
/*
	160	 1*/	"You can reopen without flyers.\nAre you sure you want to use flyers\nto advertise special hours?\n",
/*
	161	 2*/	"Buy Flyers",
/*
	162	 3*/	"You don't have any flyers.\nBuy flyers?",
/*
	163	 4*/	"Cancel",
/*
	164	 5*/	"Your request couldn't be completed.",
/*
	165	 0*/	"3-flyer set",
/*
	166	 1*/	"10-flyer set",
/*
	167	 2*/	"20-flyer set",
/*
	168	 3*/	"30-flyer set",
/*
	169	 4*/	"50-flyer set",
/*
	170	 5*/	"Get free flyers",
/*
	171	 */	"Flyers can increase your opening hours.\nSet of 3",
/*
	172	 */	"Flyers can increase your opening hours.\nA set of 10 is a modest bargain.",
/*
	173	 */	"Flyers can increase your opening hours.\nA set of 20 is a modest bargain.",
/*
	174	 */	"Flyers can increase your opening hours.\nA set of 30 is a great bargain.",
/*
	175	 */	"Flyers can increase your opening hours.\nA set of 50 is a great bargain.",
/*
	176	 */	"You can get free flyers that \ncompletely refill your opening hours!",
/*
	177	 */	"http://studio.example/index.html",
/*
	178	 */	"http://apps.example/a/index.html",
/*
	179	 */	"Are you having fun playing “E-ANBAI(just right)”?\nPlease rate this app on Google Play.\n\nPlayers who rate the app will receive \na present of 3 flyers!",
/*
	180	 */	"Are you having fun playing “E-ANBAI(just right)”?\nPlease rate this app in the App Store.\n\nPlayers who rate the app will receive \na present of 3 flyers!",
/*
	181	 */	"itms-apps://itunes.apple.com/app/idAPP_STORE_ID",
/*
	182	 */	"https://play.google.com/store/apps/details?id=PLAY_STORE_PACKAGE_ID",
/*
	183	 */	"{0} was refreshed {1} times! {2} #E-ANBAI",
/*
	184	 */	"{0} has come to our bath house! {1} #E-ANBAI",
/*
	185	 */	"{0}'s refresh rate is a record {1}%! {2} #E-ANBAI",
/*
	186	 */	"G-Gulp! Nude Gallery is {0}% complete! {1}  #E-ANBAI",
/*
	187	 */	"https://itunes.apple.com/app/idAPP_STORE_ID",
	}; // end of static string[] s_AllTextEN = {
	// # 英語データ終
} // end of public class AllTextData {
