namespace LedshowCommand {

	//命令应答 return_type.r_status 的取值：0 表示控制卡已执行
	public enum r_status_ok : byte {
		R_OK = 0,
	}

	//命令应答 return_type.r_error 的取值：控制卡的错误码(0x11 控制卡型号不符)，
	//0x100 起为库自己的错误(CRC 校验重发次数用完、等待应答超时)
	public enum r_error_code : short {
		DEVICETYPE_NO_MATCH = 0x11,
		EXCEEDCRCTIMES = 0x100,
		TIMEOUT = 0x101,
	}
}
