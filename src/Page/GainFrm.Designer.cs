using System.Drawing;
using System.Windows.Forms;
using SelvoRo.MyControl.Button;
using SelvoRo.MyControl.Signal;
using SelvoRo.MyControl.TrackBar;
using SelvoRo.Properties;

namespace SelvoRo.Page
{
	/// <summary>
	///说    明： 增益页面, 16 路输出的增益, 延时, 静音, 反相
	/// </summary>
	public partial class GainFrm
	{
		public static GainFrm Instance = null;

		public GainFrm()
		{
			InitializeComponent();
			Instance = this;
		}

		/// <summary>
		/// 每一路一列, 控件的 TabIndex 即通道号
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.SuspendLayout();
			for ( int i = 0; i < 16; i++ )
			{
				int x=i*80;
				Label name=new Label();
				name.Font=new Font("Arial",10F);
				name.ForeColor=Color.White;
				name.Location=new Point(x,10);
				name.Size=new Size(80,20);
				name.Text=HomeFrm.OutName[i];
				name.TextAlign=ContentAlignment.MiddleCenter;
				this.Controls.Add(name);

				SignalBar[i]=new WSignalBar();
				SignalBar[i].Location=new Point(x+12,40);
				SignalBar[i].Name="SignalBar"+(i+1);
				SignalBar[i].Size=new Size(14,350);
				SignalBar[i].TabIndex=i;
				this.Controls.Add(SignalBar[i]);

				TrackBars[i]=new WTrackBar();
				((System.ComponentModel.ISupportInitialize)(TrackBars[i])).BeginInit();
				TrackBars[i].AutoSize=false;
				TrackBars[i].BackColor=Color.Transparent;
				TrackBars[i].ColorBackLine=Color.Black;
				TrackBars[i].ColorSurfaceLine=Color.Black;
				TrackBars[i].ImageSliderDown=Resources.Slider_Horizontal;
				TrackBars[i].ImageSliderNormal=Resources.Slider_Horizontal;
				TrackBars[i].ImageSliderOver=Resources.Slider_Horizontal;
				TrackBars[i].lineWidth=4;
				TrackBars[i].Location=new Point(x+32,40);
				TrackBars[i].Maximum=1120;
				TrackBars[i].Name="TrackBar"+(i+1);
				TrackBars[i].Orientation=Orientation.Vertical;
				TrackBars[i].Size=new Size(40,350);
				TrackBars[i].TabIndex=i;
				TrackBars[i].TickFrequency=1;
				TrackBars[i].TrackLineWidth=4;
				TrackBars[i].TrackSliderSize=new Size(30,20);
				TrackBars[i].TrackStyle=WTrackBar.DrawTrackMode.Image;
				TrackBars[i].Value=1000;
				TrackBars[i].ValueChanged+=new System.EventHandler(this.TrackBar_ValueChanged);
				((System.ComponentModel.ISupportInitialize)(TrackBars[i])).EndInit();
				this.Controls.Add(TrackBars[i]);

				Gain[i]=NewTextBox(x+5,400,i,"0.0dB");
				Gain[i].PreviewKeyDown+=new PreviewKeyDownEventHandler(this.Gain_PreviewKeyDown);
				Gain[i].MouseWheel+=new MouseEventHandler(this.Gain_MouseWheel);
				Delay[i]=NewTextBox(x+5,430,i,"0.0ms");
				Delay[i].PreviewKeyDown+=new PreviewKeyDownEventHandler(this.Delay_PreviewKeyDown);
				Delay[i].MouseWheel+=new MouseEventHandler(this.Delay_MouseWheel);

				Mute[i]=NewButton(x+7,465,i,"静 音",Color.FromArgb(215,149,146));
				Mute[i].Click+=new System.EventHandler(this.Mute_Click);
				Phase[i]=NewButton(x+7,495,i,"反 相",Color.White);
				Phase[i].Click+=new System.EventHandler(this.Phase_Click);
			}
			this.AutoScaleDimensions=new SizeF(6F,12F);
			this.AutoScaleMode=AutoScaleMode.Font;
			this.BackColor=Color.FromArgb(32,32,32);
			this.ClientSize=new Size(1280,595);
			this.FormBorderStyle=FormBorderStyle.None;
			this.Name="GainFrm";
			this.Text="GainFrm";
			this.ResumeLayout(false);
		}

		private TextBox NewTextBox(int x,int y,int channel,string text)
		{
			TextBox box=new TextBox();
			box.BackColor=Color.FromArgb(40,40,40);
			box.BorderStyle=BorderStyle.FixedSingle;
			box.Font=new Font("Arial",9F);
			box.ForeColor=Color.White;
			box.Location=new Point(x,y);
			box.Size=new Size(70,21);
			box.TabIndex=channel;
			box.Text=text;
			box.TextAlign=HorizontalAlignment.Center;
			this.Controls.Add(box);
			return box;
		}

		private WRoundButton NewButton(int x,int y,int channel,string text,Color foreColor)
		{
			WRoundButton button=new WRoundButton();
			button.BackColor=Color.Transparent;
			button.BgColor=Color.FromArgb(40,40,40);
			button.BgColor2=Color.FromArgb(28,28,28);
			button.BorderColor=Color.FromArgb(208,208,208);
			button.BorderWidth=1;
			button.FlatAppearance.BorderSize=0;
			button.FlatStyle=FlatStyle.Flat;
			button.Font=new Font("Arial",9F);
			button.ForeColor=foreColor;
			button.GradientMode=System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
			button.Location=new Point(x,y);
			button.Radius=6;
			button.Size=new Size(65,23);
			button.TabIndex=channel;
			button.Text=text;
			button.TextAlign=ContentAlignment.MiddleCenter;
			button.UseVisualStyleBackColor=false;
			this.Controls.Add(button);
			return button;
		}

		private System.ComponentModel.IContainer components = null;
		public WTrackBar[] TrackBars=new WTrackBar[16];
		public TextBox[] Gain=new TextBox[16];
		public TextBox[] Delay=new TextBox[16];
		public WRoundButton[] Mute=new WRoundButton[16];
		public WRoundButton[] Phase=new WRoundButton[16];
		public WSignalBar[] SignalBar=new WSignalBar[16];
	}
}
