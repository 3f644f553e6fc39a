using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Threading;

using System.IO;
using System.Text;

using System.Runtime.CompilerServices;

using LedshowCommand;
using LeshowSecondCommand;


using Alrerel.Utils.Helper;



using log4net;
using log4net.Layout;
using log4net.Core;




namespace LedshowYQ{
	public partial class LedshowYQMain : Form, IMessageFilter{
    	
    	#region 程序包操作
        
        /// <summary>
        /// Builds a USB program package for one screen under usbPath and returns 0 on success, -1
        /// when the program size cannot be read or does not fit the drive, and 2 for any other
        /// failure, including exceptions. Second-protocol screens have their package written by
        /// ProgramUploads2 and send_program. Other screens get one folder per checked program plus
        /// a playlist and a batch task file.
        /// </summary>
        int OnCreateProgramPackage(Model.ScreenNode screenNode,System.ComponentModel.BackgroundWorker bw,GlobalView.USBForm fm_Usb)
        {
            try{
            // usbPath and usbPlay are class fields, so the chosen drive and play setting stay
            // visible to other members after this call.
            usbPath = fm_Usb.USBPath;
            usbPlay = fm_Usb.USBPlay;
            var IsSendSuccess=false;
            // Every folder and file path below is built from this root, so the whole package sits
            // in one subtree of the drive.
            var localPath = Path.Combine(usbPath, @"onbonbx//");
            var sharePath = localPath+@"share/";
            var programRoot = localPath+@"programs//";
            var programPath = "";
            var listsPath = localPath+@"lists//";
            var fontsPath = localPath+@"fonts//";
            var logsPath = localPath+@"log//";
			var configsPath = localPath+@"configs//";
			var batchsPath = localPath+@"batchs//";
            var schedulesPath = localPath+@"schedules//";
			var imagesPath = localPath+@"bulletin//";
            var tablesPath = localPath+@"tables//";
            var backendPath = localPath+@"backend//";
            var updatePath = localPath+@"update//";
            var taskPath = localPath+@"task//";
            var batch = batchsPath+"systemInitialize.batch";
            var batch0 = batchsPath+"copy_file.batch";
            var playlist_xml_file = listsPath+"playlist_1.xml";
            var schedules_xmle_file = schedulesPath+"screen_switch.sch";
            
            	bw.ReportProgress(10,GobalData.allcatalog.GetString("Creating program package......"));
            	Thread.Sleep(800);
                // The old package tree is deleted recursively and rebuilt empty, so files from an
                // earlier package cannot end up in this one.
                if(Directory.Exists(localPath))
				{
					Directory.Delete(localPath,true);
				}
                Thread.Sleep(500);
                Directory.CreateDirectory(localPath);
                Directory.CreateDirectory(sharePath);
                Directory.CreateDirectory(programRoot);
               
                Directory.CreateDirectory(listsPath);
                Directory.CreateDirectory(fontsPath);
                Directory.CreateDirectory(logsPath);
                Directory.CreateDirectory(configsPath);
                Directory.CreateDirectory(batchsPath);
                Directory.CreateDirectory(schedulesPath);
                Directory.CreateDirectory(imagesPath);
                Directory.CreateDirectory(tablesPath);
                Directory.CreateDirectory(backendPath);
                Directory.CreateDirectory(updatePath);
                Directory.CreateDirectory(taskPath);
                if(File.Exists(batch))
				{
					File.Delete(batch);
				}
                if(File.Exists(batch0))
				{
					File.Delete(batch0);
				}
            	// The rest of the method works on the clone, including the width, height, path and
            	// bg_pic changes made to its program children.
            	var node=(Model.ScreenNode)screenNode.Clone();
            	// The protocol version selects between the two packaging paths here and again at
            	// the task-writing stage further down.
            	if(node.Obj.potocol_version==(int)Ledshow.Controller.Protocol_G2.Protocol_Second){
            		var cWarning="";
            		this.OnCheckVideoConvertFinish(node,bw,out cWarning);
            		
            		var program_copy=new ftp.ProgramUploads2();
            		program_copy.ScreenNode=node;
            		program_copy.DeviceType=node.Obj.device_type;
            		
            		// The exported certificate is named after the screen's unique identifier. Any
            		// old copy is deleted first, so the File.Exists check after export only
            		// succeeds if this export wrote the file.
            		var cerFile=GobalData.ProjectPath+GobalData.projectResourcePicPath+@"\"+node.Obj.unique_identifier+".pem";
            		if(!string.IsNullOrEmpty(GobalData.AppSoftConfigInfo.MaterialCeritificatePath)){
            			if(File.Exists(cerFile)){
            				File.Delete(cerFile);
            				Thread.Sleep(200);
            			}
            			
            			// Both dates start as today and are passed by ref to the export. Their
            			// values afterwards are not read here.
            			DateTime dtStart=DateTime.Now.Date;
            			DateTime dtEnd=DateTime.Now.Date;
            			GobalData.TLSUtils.ExportToCerFile(GobalData.AppSoftConfigInfo.MaterialCeritificatePath,
            			                                   cerFile,
            			                                   GobalData.AppSoftConfigInfo.MaterialCeritificatePwd,
            			                                   ref dtStart,
            			                                   ref dtEnd);
            			if(File.Exists(cerFile)){
            				// The certificate's hash string is upper-cased and turned into
            				// colon-separated byte pairs. Colons are inserted from the end
            				// backwards so earlier indices stay valid. For example, "A1B2C3" has
            				// length 6, giving len2 2 and len3 4. Inserting at 4 and then at 2
            				// yields "A1:B2:C3".
            				var cert0=new System.Security.Cryptography.X509Certificates.X509Certificate(cerFile,GobalData.AppSoftConfigInfo.MaterialCeritificatePwd);
            				var cert0Hex=cert0.GetCertHashString();
            				cert0Hex=cert0Hex.ToUpper();
            				var cert0Len=cert0Hex.Length;
            				var cert0Len2=(cert0Len/2)-1;
            				var cert0Len3=cert0Len2*2;
            				for(int i=cert0Len3;i>0;i-=2)
            				{
            					cert0Hex=cert0Hex.Insert(i, ":");
            				}
            				
            				// Private verification is only switched on when the certificate file
            				// exists. That also sets the verify flag passed to send_program to 1.
            				program_copy.PrivateVerify=true;
            				program_copy.PrivateKey=cert0Hex;
            				program_copy.PrivateKeyFile=GobalData.AppSoftConfigInfo.MaterialCeritificatePath;
            				program_copy.PrivateKewPwd=GobalData.AppSoftConfigInfo.MaterialCeritificatePwd;
            			}
            			
            		}
            		
            		
            		// If Execute fails, the playlist it produced is released before returning 2,
            		// the same as after send_program.
            		IsSendSuccess=program_copy.Execute();
            		if(!IsSendSuccess){
            			NetCommSecondGeneration.delete_playlist(program_copy.PlayList);
					 	return 2;
            		}
            		
            		long ptlen=0;
            		long len=0;
            		// A non-zero result from send_program makes the method return 2. Otherwise
            		// success depends on program_copy.Execute and the task file written later.
            		var res=NetCommSecondGeneration.send_program(
            								System.Text.Encoding.ASCII.GetBytes(node.Obj.ip),
            		                                       (System.UInt16)node.Obj.tcp_port,
			                               				GobalData.AppSoftConfigInfo.SecondLoginUser,
                                           				GobalData.AppSoftConfigInfo.SecondLoginPwd,
                                           				localPath,
                                           				program_copy.PlayList,
                                           				1,
			                               				ref ptlen,ref len,
			                               				program_copy.PrivateVerify?1:0,1);
            		 NetCommSecondGeneration.delete_playlist(program_copy.PlayList);
            		 if(res!=0){
            		 	return 2;
            		 }
            	}else{
            		var s = new BrireLix.ScreenSendInfo();
					s.ScreenInfo = node;
					s.ThreadType = LedCommThreadType.PlayUSB;
					
					Thread.Sleep(1000);
					
					var cWarning="";
            		this.OnCheckVideoConvertFinish(node,bw,out cWarning);
            		
					// GetProgramSize returns -1 when it cannot size the program, and that aborts
					// with -1. Otherwise the size is divided by 1024*1024 to give the MB figure
					// compared with USBFreeSize and shown in the notices.
					var programSize=LedshowYQ.Utils.UtiltsHelper.GetProgramSize(node);
					if(programSize==-1)
					{
						return -1;
					}
					programSize=programSize/(1024*1024);
					if(fm_Usb.USBFreeSize<=programSize)
					{
						var nn="Save program to USB failed,do not have enough storage,program szie is {0}MB,storage now is {1}MB!";
						OnCommShowNoticeMessage("","",
						                        string.Format(GobalData.allcatalog.GetString(nn),programSize,fm_Usb.USBFreeSize),0,null);
						return -1;
					}
					var notice=string.Format(GobalData.allcatalog.GetString("play file szie is {0}MB"),programSize);
					bw.ReportProgress(5,notice);
					
					bw.ReportProgress(18,GobalData.allcatalog.GetString("Creating program package success!"));
					
					
					// Removes any playlist left in the project ftp folder by a previous run before
					// the entries for this run are written into it.
					if(File.Exists(GobalData.ProjectPath + GobalData.projectFtpPath + node.Obj.unique_identifier + "_playlist.xml"))
					{
						File.Delete(GobalData.ProjectPath + GobalData.projectFtpPath + node.Obj.unique_identifier + "_playlist.xml");
					}
					
					var program_num=0;
					// Each program gets an equal share of 100. With 3 children the step is 33, so
					// progress reports 0, 33 and 66.
					var programPregress=100 / node.Children.Count;
					bw.ReportProgress(20,GobalData.allcatalog.GetString("Save program to USB....."));
					foreach(var o in node.Children){
						// program_num only advances for programs that are packaged. A skipped
						// program therefore reuses both the progress value and the folder name of
						// the next included one.
						var pregress=program_num*programPregress;
						bw.ReportProgress(pregress);
						
						string program_dir="program_"+program_num;
						
						if (o is Model.ProgramInfoNode)
						{
							Model.ProgramInfoNode p = (Model.ProgramInfoNode)o;
							// A missing identifier is filled with a new GUID, because the
							// program's project XML file is looked up by that identifier below.
							if(string.IsNullOrEmpty(p.Obj.unique_identifier)){
								p.Obj.unique_identifier=Alrerel.Utils.Helper.GlobalHelper.OnCreateGuid();
							}
							// Unchecked programs and programs with no items are left out of the
							// package.
							if (p.Obj.is_checked == 0)
							{
								continue;
							}
							if (p.Obj.Items.Count <= 0)
							{
								continue;
							}
							bw.ReportProgress(pregress,GobalData.allcatalog.GetString(p.Name));
							// Each program takes the screen's width and height before Analysis
							// runs, and a false result from Analysis aborts the whole package with
							// 2.
							p.Obj.w = node.Obj.w;
							p.Obj.h = node.Obj.h;
							if(  !this.Analysis(p,sharePath,program_dir,programRoot,bw))
							{
								return 2;
							}
							programPath=programRoot+program_dir;
							Directory.CreateDirectory(programPath);
							var programPartFullFilename=OnCopyFile(
								GobalData.ProjectPath+GobalData.projectFtpPath+p.Obj.unique_identifier+".xml",
								programPath,"",null);
							// p.Obj.path now points at the copied XML inside the program folder.
							// Its MD5 is hashed below for the playlist entry.
							p.Obj.path = programPath+programPartFullFilename;
							if(!string.IsNullOrEmpty(p.Obj.bg_pic)){
								var fileName=OnCopyFile(
									GobalData.ProjectPath+p.Obj.bg_pic,
									sharePath,"",null);
								// bg_pic is only redirected to the share folder when the copy
								// returned a file name. Otherwise it keeps its project-relative
								// value.
								if(!string.IsNullOrEmpty(fileName)){
									p.Obj.bg_pic=sharePath+fileName;
								}
							}
							
							long programSize2=0;
		                    // The MD5 of the copied file becomes the XML name recorded in the
		                    // playlist, as "/programs/program_N/<hash>.xml".
		                    var hashCode = FormPublicMethod.OnGetMD5HashFromFile(p.Obj.path, out programSize2);
							// 生成节目
							GobalData.xmlHelper.OnCreateProgramPlayListXml(
								GobalData.ProjectPath + GobalData.projectFtpPath + node.Obj.unique_identifier + "_playlist.xml",
								program_dir,
								hashCode+".xml",
								"/programs/"+program_dir+"/"+hashCode+".xml", p);
			                program_num++;
						}
					}
				}
			
            	// For second-protocol screens, the task is written to usboption.ini in the package
            	// root. Its mode string is chosen by UDisk_Mode: 1 is usbplay, 2 is usbimportsd
            	// and 3 is usbimportemmc.
            	if(node.Obj.potocol_version==(int)Ledshow.Controller.Protocol_G2.Protocol_Second){
            		var usbOption=localPath+@"usboption.ini";
            		var csFile="";
            		if(GobalData.AppSoftConfigInfo.MaterialCertificate){
            			// The material certificate text is moved, not copied, into share/ under
            			// its own MD5 name. The relative share path is then passed to the task
            			// writer.
            			var pemPath=GobalData.ProjectPath+GobalData.projectResourcePicPath+@"\"+node.Obj.unique_identifier+".txt";
                		long programSize2=0;
	                    var hashCode = FormPublicMethod.OnGetMD5HashFromFile(pemPath, out programSize2);
            			csFile=@"share/"+hashCode+".txt";
            			File.Move(pemPath,localPath+csFile);
            		}
              	    // Any UDisk_Mode other than 1 to 3 writes no task. On this branch
              	    // IsSendSuccess is still true from Execute, so the method returns 0.
              	    if(GobalData.AppSoftConfigInfo.UDisk_Mode==1){
              	    	IsSendSuccess=FormPublicMethod.OnWriterUSBPlayProgramTask(usbOption,node.Obj.device_type,"usbplay","on",
              	    	                                        GobalData.AppSoftConfigInfo.MaterialCertificate,
              	    	                                                  csFile);

					}else if(GobalData.AppSoftConfigInfo.UDisk_Mode==2){
						IsSendSuccess=FormPublicMethod.OnWriterUSBPlayProgramTask(usbOption,node.Obj.device_type,"usbimportsd","on",
              	    	                                        GobalData.AppSoftConfigInfo.MaterialCertificate,
              	    	                                                  csFile);
					}else if(GobalData.AppSoftConfigInfo.UDisk_Mode==3){
						IsSendSuccess=FormPublicMethod.OnWriterUSBPlayProgramTask(usbOption,node.Obj.device_type,"usbimportemmc","on",
              	    	                                        GobalData.AppSoftConfigInfo.MaterialCertificate,
              	    	                                                  csFile);
					}
            	}else{
            		// For other screens, the playlist is copied into lists/ and the project copy
            		// is deleted. Its returned name is converted to forward slashes before being
            		// written into the batch task.
            		var playlistFile=OnCopyFile(
							GobalData.ProjectPath+GobalData.projectFtpPath+node.Obj.unique_identifier+"_playlist.xml",
							listsPath,"",null);
            		
            		playlistFile=playlistFile.Replace(@"\","/");
					File.Delete(GobalData.ProjectPath+GobalData.projectFtpPath+node.Obj.unique_identifier+"_playlist.xml");
					
					
					// Mode 1 writes the play task to systemInitialize.batch, while modes 2 and 3
					// write import tasks to copy_file.batch. Any other mode leaves IsSendSuccess
					// false, so the method returns 2.
					if(GobalData.AppSoftConfigInfo.UDisk_Mode==1){//直接播放节目
						IsSendSuccess=FormPublicMethod.OnWriterUSBPlayProgramTask(batch,playlistFile);
					}
					else if(GobalData.AppSoftConfigInfo.UDisk_Mode==2){//导入节目到SD
                        IsSendSuccess=FormPublicMethod.OnWriterUSBImportProgramToSDCardTask(batch0,playlistFile,1);
                    }else if(GobalData.AppSoftConfigInfo.UDisk_Mode==3){//导入节目到EMMC
                        IsSendSuccess=FormPublicMethod.OnWriterUSBImportProgramToEMMCTask(batch0,playlistFile,3);
                    }
            	}
				
				
				
				if(IsSendSuccess)
				{
					return 0;
				}
				return 2;
						
                
            }catch(Exception ex)
			{
			    // Any exception in the packaging steps is logged with only its message and
			    // reported as 2.
			    logger.ErrorFormat("OnCreateProgramPackage >> ERROR>{0:s}",ex.Message);
				return 2;
			}
        }
        #endregion
	}	
}
