/*
 * Builds a string of count random characters, empty when count is zero or less. Each character
 * comes from a row from 16 to 55 and a cell from 1 to 94, or 1 to 89 in row 55. 160 is added to
 * each to form two bytes, which are decoded with gb2312; row 16, cell 1 gives the bytes 176 and
 * 161.
 */
using System;
using System.Text;
using UnityEngine;

public class MyUtils {
	// 产生一批随机的中文字
	public static string GenerateWords(int count) {
		string str = string.Empty;

		Encoding encoder = Encoding.GetEncoding("gb2312"); //获取国标码对象

		System.Random random = new System.Random(); //添加随机变量
		for (int i = 0; i < count; i++) {
			//汉字从16区开始
			int cCount = random.Next(16, 56); // 从16区到55区
            int wCount ;
            if (cCount == 55) {
                wCount = random.Next(1, 90); // 第55区共89个汉字
            } else {
                wCount = random.Next(1, 95); // 每个（国标码）区的汉字为1到94区（否则返回的为非汉字）
            }
			                            
			int cVal = cCount + 160; // 区的检索字段，加上160即可得到有效的检索内码段（对应区段）
			int wVal = wCount + 160; // 位的检索字段，加上160即可得到有效的内码索引（对应位段）
			byte[] bytes = new byte[2]; // 汉字占两个字节
			bytes[0] = (byte)cVal;
			bytes[1] = (byte)wVal;
			str += encoder.GetString(bytes); // 将此段内码（某个字的编码）转换为字符（字的实际显示）
		}

		return str;
	}
}
